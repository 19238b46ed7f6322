/*
 * Builds point-scoped cluster data labels and finds where each label anchors on a stacked cluster.
 * The plugin's builder returns a cluster label definition only when the text option and the
 * resolved plugin option both have point scope and the plot type is not Bar, Cartesian or Radial;
 * in every other case it returns null. Two attachment agents compute the anchor, one for
 * rectangular stacked bar clusters and one for radial ones. Each moves the anchor to an edge
 * chosen by the sign of the axis placement, and returns axis direction vectors that are exchanged
 * when axes are swapped and reversed by the axis far direction. The label frame holds the option
 * and an image shape, and it turns off the connecting line in smart mode.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Text.Json;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANClusterLabelPlugin :
        IDataLabelDefinitionBuilder,
        IQueryInterface,
        IPlugin
    {
        /// <summary>
        /// The type string set here is one of the two names that queryInterface answers with this
        /// instance.
        /// </summary>
        public BELROVANClusterLabelPlugin()
        {
            name = "BELROVANClusterLabelPlugin";
            priority = 10000;
            type = "DataLabelDefinitionBuilder";
        }

        #region IDataLabelDefinitionBuilder

        /// <summary>
        /// Each failed check falls through to the single null return, so a definition is produced
        /// only when every condition holds.
        /// </summary>
        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            if (option.scope == "point")
            {
                if (pluginOption != null)
                {
                    // Plot types Bar, Cartesian and Radial are excluded; all other types go on to
                    // option resolution.
                    if (!((plotDefinition._getType() == ChartType.Bar) ||
                        (plotDefinition._getType() == ChartType.Cartesian) ||
                        (plotDefinition._getType() == ChartType.Radial)))
                    {
                        var args = pluginOption.arguments;

                        // Stays null when the arguments carry no strict-mode flag.
                        var strictMode = !(args is IOptionStrictMode) ? (bool?)null : ((IOptionStrictMode)args)._strictMode;

                        // Arguments that already implement IGCESDataLabelOption are used as they
                        // are. Otherwise they are wrapped from their JSON option, or from null
                        // when there are no arguments, together with the strict-mode flag. The
                        // wrapped option's own scope is then checked again.
                        var option1 = !(args is IGCESDataLabelOption) ? new _BELROVANDataLabelOption(args == null ? (JsonElement?)null : args.option(), strictMode) : (IGCESDataLabelOption)args;
                        if (option1.scope == "point")
                        {
                            return new _BelrovanBarCartesianClusterLabelDefinition(plotDefinition, option1);
                        }
                    }
                }
            }
            return null;
        }

        #endregion IDataLabelDefinitionBuilder

        #region IPlugin

        /// <summary>
        /// Shared instance, so callers need not construct the plugin themselves.
        /// </summary>
        public static readonly BELROVANClusterLabelPlugin defaultPlugin = new BELROVANClusterLabelPlugin();

        /// <summary>
        /// Only these two names resolve to this plugin; any other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "DataLabelDefinitionBuilder" || name == "BELROVANDataLabelOption.PointScope")
            {
                return this;
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        #endregion IPlugin
    }

    public class _BELROVANRadialClusterAttachmentAgent : _PointAttachmentAgent
    {
        private readonly IStackClusterView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;

        public _BELROVANRadialClusterAttachmentAgent(IStackClusterView pointView, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            this._pointView = pointView;
            this._option = option;
            this._shape = shape;
        }

        /// <summary>
        /// The queried object is ignored; the agent applies only when its view is a radial stacked
        /// bar cluster.
        /// </summary>
        public override bool _filter(IQueryInterface obj)
        {
            return _pointView is _StackRadialBarCluster;
        }

        public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return this._getPointInfo((_pointView as IStackRadialBarCluster), this._option.xPlacement, this._option.yPlacement, this._option.angle);
        }

        private bool __isPlotInSwappedAxes(IPlotView plotView)
        {
            return plotView is ICartesianPlotView ? (plotView as ICartesianPlotView)._isSwapedAxes() : false;
        }

        /// <summary>
        /// By default the anchor sits at the middle of the ring segment. For example, start angle
        /// 0, sweep π/2, outer radius 100 and inner radius 60 give angle π/4 and radius 80.
        /// </summary>
        protected PointAttachInfo _getPointInfo(IStackRadialBarCluster view, DataLabelAxisPlacement xplacement, DataLabelAxisPlacement yplacement, DataLabelAngleType angleType)
        {
            var _plot = view._plotView();
            if (!view._visible())
            {
                return null;
            }

            var angle = view._startAngle() + view._sweep() / 2.0;
            var radius = (view._radius() + view._innerRadius()) / 2.0;
            var isSwapedAxes = __isPlotInSwappedAxes(_plot);
            var xposition = BELROVANClusterLabelUtil.xAxisPositionValue(view, xplacement);
            var yposition = BELROVANClusterLabelUtil.yAxisPositionValue(view, yplacement);

            // A positive x placement moves the anchor to the far edge and a negative one to the
            // near edge, while zero keeps the middle. With swapped axes, x runs along the angle
            // and picks the end or start angle; otherwise it picks the outer or inner radius.
            if (xposition != 0)
            {
                if (xposition > 0)
                {
                    if (isSwapedAxes)
                    {
                        angle = (view._startAngle() + view._sweep());
                    }
                    else
                    {
                        radius = view._radius();
                    }
                }
                else
                {
                    if (isSwapedAxes)
                    {
                        angle = view._startAngle();
                    }
                    else
                    {
                        radius = view._innerRadius();
                    }
                }
            }

            // Y placement mirrors the x rule with the roles exchanged, so x and y never change the
            // same coordinate in one mode and their order does not matter.
            if (yposition != 0)
            {
                if (yposition > 0)
                {
                    if (isSwapedAxes)
                    {
                        radius = view._radius();
                    }
                    else
                    {
                        angle = (view._startAngle() + view._sweep());
                    }
                }
                else
                {
                    if (isSwapedAxes)
                    {
                        radius = view._innerRadius();
                    }
                    else
                    {
                        angle = view._startAngle();
                    }
                }
            }

            // No point coordinate means the label gets no attachment.
            var ptCenter = view._getPointCoordOnStackRadialBarCluster(angle, radius);
            if (ptCenter == null)
            {
                return null;
            }

            // vector1 points outward along the radius and vector2 along the tangent; they become
            // the x and y axis directions of the attachment info.
            var vector1 = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
            var vector2 = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2.0), Math.sin(angle + Math.PI / 2.0));

            // With swapped axes the x axis follows the tangent, so the two directions are
            // exchanged.
            if (isSwapedAxes)
            {
                var _ = vector2;
                vector2 = vector1;
                vector1 = _;
            }

            // A negative far direction means the axis runs the other way, so its direction vector
            // is reversed.
            if (BELROVANClusterLabelUtil.xAxisFarDirection(view) < 0) { vector1 = vector1._reverse(); }
            if (BELROVANClusterLabelUtil.yAxisFarDirection(view) < 0) { vector2 = vector2._reverse(); }

            _BELROVANPointAttachmenInfo info = null;
            // Level labels keep the screen horizontal and vertical as their base. The radial angle
            // is recorded here, and the layouter for this case is installed on every call.
            if (angleType == DataLabelAngleType.Level)
            {
                _shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(_option, _shape));
                info = new _BELROVANPointAttachmenInfo(ptCenter, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), vector1, vector2)
                {
                    radialAngle = angle
                };
            }
            else
            {
                // Rotated labels use the radial direction as their base, with the perpendicular at
                // angle − π/2.
                var vector3 = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
                var vector4 = _Vector2dFactory._buildVector(Math.cos(angle - Math.PI / 2.0), Math.sin(angle - Math.PI / 2.0));

                var autoAngle = vector3._angle(_Vector2dFactory._buildHorizontalVector());
                var delta = 0.0;

                #region calculate delta to be added

                // A quarter turn is subtracted when exactly one of these holds: the angle mode is
                // Auto, or the axes are swapped.
                if (BELROVANLabelUtil.xor(angleType == DataLabelAngleType.Auto, isSwapedAxes))
                {
                    delta += -Math.PI / 2.0;
                }

                // If the rotated direction points left (negative cosine), a half turn is added.
                // For example, 2π/3 becomes 5π/3, whose cosine is 0.5.
                if (Math.cos(autoAngle + delta) < 0)
                {
                    delta += Math.PI;
                }

                #endregion calculate delta to be added

                // Only the correction delta is set on the shape, not autoAngle + delta.
                this._shape._setAngle(delta);

                this._shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(_option, _shape));
                info = new _BELROVANPointAttachmenInfo(ptCenter, vector3, vector4, vector1, vector2);
            }
            info.swapped = isSwapedAxes;
            info.xposition = xposition;
            info.yposition = yposition;
            return info;
        }
    }

    /// <summary>
    /// Anchors labels on rectangular stacked bar clusters. Unlike the radial agent, it installs its
    /// junction layouter once, in the constructor.
    /// </summary>
    public class _BELROVANRectClusterAttachmentAgent : _PointAttachmentAgent
    {
        private readonly IStackClusterView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;

        public _BELROVANRectClusterAttachmentAgent(IStackClusterView cluster, IGCESDataLabelOption option, IRotatableLabelShapePrototype shape)
        {
            this._option = option;
            this._pointView = cluster;
            this._shape = shape;
            _shape._setJunctionLayouter(new _BELROVANLabelJunctionLayouter(_option, _shape));
        }

        public override bool _filter(IQueryInterface obj)
        {
            return _pointView is _StackBarCluster;
        }

        public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            return _getPointInfo((_pointView as IStackBarCluster), _option.xPlacement, _option.yPlacement, _option.angle);
        }

        /// <summary>
        /// Starts from the rectangle center and moves one coordinate per nonzero placement. For
        /// example, with left 10, right 50, top 20 and bottom 80, the center is (30, 50); a
        /// positive x placement without swapped axes gives (50, 50).
        /// </summary>
        protected PointAttachInfo _getPointInfo(IStackBarCluster view, DataLabelAxisPlacement xplacement, DataLabelAxisPlacement yplacement, DataLabelAngleType angleType)
        {
            var _plot = view._plotView();
            var rect = view._rectangle();
            if (!view._visible())
            {
                return null;
            }
            var ptCenter = rect.center;

            bool isSwapedAxes = _plot._isSwapedAxes();
            double xposition = BELROVANClusterLabelUtil.xAxisPositionValue(view, xplacement);
            double yposition = BELROVANClusterLabelUtil.yAxisPositionValue(view, yplacement);

            if (xposition != 0)
            {
                if (xposition > 0)
                {
                    if (isSwapedAxes)
                    {
                        ptCenter.y = rect.top;
                    }
                    else
                    {
                        ptCenter.x = rect.right;
                    }
                }
                else
                {
                    if (isSwapedAxes)
                    {
                        ptCenter.y = rect.bottom;
                    }
                    else
                    {
                        ptCenter.x = rect.left;
                    }
                }
            }

            if (yposition != 0)
            {
                if (yposition > 0)
                {
                    if (isSwapedAxes)
                    {
                        ptCenter.x = rect.right;
                    }
                    else
                    {
                        ptCenter.y = rect.top;
                    }
                }
                else
                {
                    if (isSwapedAxes)
                    {
                        ptCenter.x = rect.left;
                    }
                    else
                    {
                        ptCenter.y = rect.bottom;
                    }
                }
            }

            // Non-level labels are rotated a quarter turn back when exactly one of Auto mode or
            // swapped axes holds; otherwise no angle is set here.
            if (angleType != DataLabelAngleType.Level)
            {
                if (BELROVANLabelUtil.xor(angleType == DataLabelAngleType.Auto, isSwapedAxes))
                {
                    this._shape._setAngle(-Math.PI / 2.0);
                }
            }

            var horizontal = _Vector2dFactory._buildHorizontalVector();
            var vertical = _Vector2dFactory._buildVerticalVector();

            // With swapped axes the x axis runs vertically, so the axis direction vectors are
            // exchanged before any reversal.
            if (isSwapedAxes)
            {
                var _ = horizontal;
                horizontal = vertical;
                vertical = _;
            }

            if (BELROVANClusterLabelUtil.xAxisFarDirection(view) < 0) { horizontal = horizontal._reverse(); }
            if (BELROVANClusterLabelUtil.yAxisFarDirection(view) < 0) { vertical = vertical._reverse(); }

            // Unlike the radial agent's rotated mode, the base vectors are always the screen
            // horizontal and vertical; only the axis vectors vary.
            return new _BELROVANPointAttachmenInfo(ptCenter, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), horizontal, vertical)
            {
                swapped = isSwapedAxes,
                xposition = xposition,
                yposition = yposition,
            };
        }
    }

    /// <summary>
    /// Label frame for cluster labels; it carries the resolved option and an optional image shape
    /// for its content.
    /// </summary>
    public class _BELROVANClusterLabelFrame : _BaseDataLabelFrame<IGCESLabelShapePrototype>
    {
        private string _imageShape;
        private readonly IPlotView _plotView;
        private IGCESDataLabelOption _option;
        public IGCESDataLabelOption option
        {
            get { return _option; }
            set { _option = value; }
        }
        /// <summary>
        /// Setting a new name resolves its image through the plot definition's image provider.
        /// Setting null always clears the content image, even when the stored name is already null,
        /// while a repeated non-null name does nothing.
        /// </summary>
        public string shape
        {
            get
            {
                return _imageShape;
            }

            set
            {
                if (value == null || value != _imageShape)
                {
                    _imageShape = value;
                    if (value == null)
                    {
                        _getContent()._setImageShape(null);
                        return;
                    }

                    _getContent()._setImageShape(_plotView._getDefinition()._imageProvider.getImageInfo(value));
                }
            }
        }

        /// <summary>
        /// The base layout runs first, so the smart-mode override replaces whatever connecting-line
        /// visibility the base layout chose.
        /// </summary>
        public override void _layoutLabel(IRender render, IRenderContext context)
        {
            base._layoutLabel(render, context);
            if (option.connectingLineType == ConnectingLineType.Smart)
            {
                showConnectingLine = false;
            }
        }
    }
}
