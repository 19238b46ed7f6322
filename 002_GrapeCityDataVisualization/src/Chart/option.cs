/*
 * Builds the round-layout data labels for pie-style bar plots drawn on radial or polygonal axes,
 * and deep-copies their options. Each clone maker first lets the option clone itself when it
 * implements ICloneable. Otherwise it builds a fresh option with the same strict mode and raw
 * option, then copies the typed properties, passing nested shape, connecting-line and color
 * options to their own clone makers. The plugin comes from a synchronized, lazily created single
 * instance in buildPlugin. It answers only the "plugin-datalabel/builder" query and builds a
 * definition only for bar cartesian plots in radial or polygonal axis mode whose scope is null,
 * "point" or "series". The definition's container view creates label views for radial bar points,
 * lays them out through a layout policy and, when hideOverlap is set, drops overlapping labels at
 * draw time.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
#region DataLabelForPie
/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieConnectingLineOption>
    {
        /// <summary>
        /// A shared instance, which _RoundLayoutDataLabelForPieOptionCloneMarker._copy reuses for
        /// the nested connectingLineStyle; the class keeps no instance state, so one instance
        /// serves every caller.
        /// </summary>
        public static readonly _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker _defaultCloneMarker = new _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker();
        
        /// <summary>
        /// When the source cannot clone itself, the copy takes the source's strict mode, or null if
        /// the source is not IOptionStrictMode. It starts with no JSON node and receives the
        /// source's raw option through _setOption. The property assignments that follow run after
        /// _setOption, so their values are the last ones written.
        /// </summary>
        public IRoundLayoutDataLabelForPieConnectingLineOption _cloneOf(IRoundLayoutDataLabelForPieConnectingLineOption other)
        {
            /*JSStyled*/            if (other is ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>)
            /*JSStyled*/            {
                /*JSStyled*/                return ((ICloneable<IRoundLayoutDataLabelForPieConnectingLineOption>)other).clone();
            /*JSStyled*/            }

            /*JSStyled*/            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : (bool?)default;
            /*JSStyled*/            var clone = new _RoundLayoutDataLabelForPieConnectingLineOption(null, strictMode);
            /*JSStyled*/            clone._setOption(other.option());
            /*JSStyled*/            
            clone.strokeOpacity = other.strokeOpacity;
            // Stroke is copied through the color clone maker, so the clone does not hold the
            // source's color option object; a null stroke stays null.
            clone.stroke = other.stroke == null ? null : _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(other.stroke);
            // The width, dash array and both length values are assigned directly, without any
            // clone maker, unlike stroke.
            clone.strokeWidth = other.strokeWidth;
            clone.strokeDasharray = other.strokeDasharray;
            clone.length = other.length;
            clone.length2 = other.length2;
            /*JSStyled*/            return clone;
        }
    }
/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPieOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieOption>
    {
        /// <summary>
        /// Follows the same fallback as the other clone makers. This class has no static shared
        /// instance: the definition creates a new one on each request. The explicit null
        /// JsonElement? means the constructor starts with no JSON node before _setOption applies
        /// the source's raw option.
        /// </summary>
        public IRoundLayoutDataLabelForPieOption _cloneOf(IRoundLayoutDataLabelForPieOption other)
        {
            /*JSStyled*/            if (other is ICloneable<IRoundLayoutDataLabelForPieOption>)
            /*JSStyled*/            {
                /*JSStyled*/                return ((ICloneable<IRoundLayoutDataLabelForPieOption>)other).clone();
            /*JSStyled*/            }

            /*JSStyled*/            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            /*JSStyled*/            var optionNode = (JsonElement?)null;
            /*JSStyled*/            var clone = new _RoundLayoutDataLabelForPieOption(optionNode, strictMode);
            /*JSStyled*/            clone._setOption(other.option());
            /*JSStyled*/            _copy(other, clone);
            /*JSStyled*/            
            /*JSStyled*/            return clone;
        }

        /// <summary>
        /// Copies from a into b: the base data label fields first, through the shared data label
        /// clone maker, then the three pie-specific members. It is called only from _cloneOf, after
        /// _setOption has already run on b.
        /// </summary>
        private void _copy(IRoundLayoutDataLabelForPieOption a, IRoundLayoutDataLabelForPieOption b)
        {
            // The base data label fields are handled here, so this method itself copies only
            // hideOverlap, shape and connectingLineStyle.
            _DataLabelOptionCloneMaker._dataLabelOptionCloneMaker._copy(a, b);
            b.hideOverlap = a.hideOverlap;
            // Shape and connecting-line options are cloned through their default clone markers, so
            // the copy does not share those nested objects with a; a null stays null.
            b.shape = a.shape == null ? null : _RoundLayoutDataLabelForPieShapeOptionCloneMarker._defaultCloneMarker._cloneOf(a.shape);
            b.connectingLineStyle = a.connectingLineStyle == null ? null : _RoundLayoutDataLabelForPieConnectingLineOptionCloneMarker._defaultCloneMarker._cloneOf(a.connectingLineStyle);
        }
    }

/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPieShapeOptionCloneMarker : ICloneMaker<IRoundLayoutDataLabelForPieShapeOption>
    {
        /// <summary>
        /// A shared instance, which _RoundLayoutDataLabelForPieOptionCloneMarker._copy reuses for
        /// the nested shape option.
        /// </summary>
        public static readonly _RoundLayoutDataLabelForPieShapeOptionCloneMarker _defaultCloneMarker = new _RoundLayoutDataLabelForPieShapeOptionCloneMarker();
        
        /// <summary>
        /// Clones a shape option. Content is assigned directly, while both numeric lists are
        /// rebuilt element by element.
        /// </summary>
        public IRoundLayoutDataLabelForPieShapeOption _cloneOf(IRoundLayoutDataLabelForPieShapeOption other)
        {
            /*JSStyled*/            if (other is ICloneable<IRoundLayoutDataLabelForPieShapeOption>)
            /*JSStyled*/            {
                /*JSStyled*/                return ((ICloneable<IRoundLayoutDataLabelForPieShapeOption>)other).clone();
            /*JSStyled*/            }

            /*JSStyled*/            var strictMode = other is IOptionStrictMode ? ((IOptionStrictMode)other)._strictMode : null;
            /*JSStyled*/            var optionNode = (JsonElement?)null;
            /*JSStyled*/            var clone = new _RoundLayoutDataLabelForPieShapeOption(optionNode, strictMode);
            /*JSStyled*/            clone._setOption(other.option());
            /*JSStyled*/            
            clone.content = other.content;
            // labelCenter is copied into a new list so that later edits to either option's list do
            // not affect the other. A null source stays null rather than becoming an empty list;
            // for example, a source of [0.5, 0.5] yields a separate list [0.5, 0.5].
            List<double> labelCenter = null;
            if (other.labelCenter != null)
            {
                labelCenter = new List<double>();
                foreach (double _ in other.labelCenter)
                {
                    labelCenter.push(_);
                }
            }
            clone.labelCenter = labelCenter;
            // shapeScale follows the same rule as labelCenter: a new list with the same elements
            // in the same order, or null when the source has none.
            List<double> shapeScale = null;
            if (other.shapeScale != null)
            {
                shapeScale = new List<double>();
                foreach (double _ in other.shapeScale)
                {
                    shapeScale.push(_);
                }
            }
            clone.shapeScale = shapeScale;
            /*JSStyled*/            return clone;
        }
    }

/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPieDefinition : _BaseDataLabelDefinition<IRoundLayoutDataLabelForPieOption>
    {
        /// <summary>
        /// Binds the owning plot definition and the pie label option; all storage and behaviour
        /// beyond the overrides below come from _BaseDataLabelDefinition.
        /// </summary>
        public _RoundLayoutDataLabelForPieDefinition(IPlotDefinition owner, IRoundLayoutDataLabelForPieOption option) : base(owner, option)
        {
        }

        /// <summary>
        /// Supplies the base class with the clone maker for this option type; each call returns a
        /// new, stateless marker.
        /// </summary>
        protected override ICloneMaker<IRoundLayoutDataLabelForPieOption> _createDataLabelOptionCloneMarker()
        {
            return new _RoundLayoutDataLabelForPieOptionCloneMarker();
        }

        /*JSStyled*/        public override IDataLabelContainerView _buildLabelContainerView(IPlotView plotView)
        {
            /*JSStyled*/            if (plotView is IBarCartesianPlotView)
            /*JSStyled*/            {
                /*JSStyled*/                return new _RoundLayoutDataLabelForPieContainerView<IBarCartesianPlotView, IRoundLayoutDataLabelForPieOption, _RoundLayoutDataLabelForPieDefinition>((IBarCartesianPlotView)plotView, this);
            /*JSStyled*/            }

            /*JSStyled*/            return null;
        }
    }
/*JSSTYLED*/
    /*JSStyled*/    public class RoundLayoutDataLabelForPieFactory
    {
        /*JSStyled*/        static IPlugin _plugin;

        /// <summary>
        /// Wraps optional JSON in a new pie label option with no strict mode. Calling it with no
        /// argument yields an option built from a null node.
        /// </summary>
        public static IRoundLayoutDataLabelForPieOption buildOption(JsonElement? json = null)
        {
            return new _RoundLayoutDataLabelForPieOption(json, null);
        }

        /*JSStyled*/        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IPlugin buildPlugin()
        {
            /*JSStyled*/            if (_plugin == null)
            /*JSStyled*/            {
                /*JSStyled*/                _plugin = new _RoundLayoutDataLabelForPiePlugin();
            /*JSStyled*/            }

            /*JSStyled*/            return _plugin;
        }
    }
/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPiePlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Fixes the plugin's identity: its name, the "dataLabel" type and its priority. All three
        /// properties have private setters, so these values never change after construction.
        /// </summary>
        public _RoundLayoutDataLabelForPiePlugin()
        {
            name = "roundLayoutDataLabelForPiePlugin";
            type = "dataLabel";
            priority = 12345;
        }

        /*JSStyled*/        public string name { get; private set; }

/*JSSTYLED*/
        /*JSStyled*/        public string type { get; private set; }

/*JSSTYLED*/
        /*JSStyled*/        public double priority { get; private set; }

/*JSSTYLED*/
        /*JSStyled*/        public IQueryInterface queryInterface(string name)
        /*JSStyled*/        {
            /*JSStyled*/            if (name == "plugin-datalabel/builder")
            /*JSStyled*/            {
                /*JSStyled*/                return this;
            /*JSStyled*/            }
            /*JSStyled*/            else
            /*JSStyled*/            {
                /*JSStyled*/                return null;
            /*JSStyled*/            }
        /*JSStyled*/        }

/*JSSTYLED*/
        /*JSStyled*/        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        /*JSStyled*/        {
            /*JSStyled*/            var axisMode = plotDefinition._plotConfigOption.axisMode;
            /*JSStyled*/            if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition))
            /*JSStyled*/            {
                /*JSStyled*/                if (axisMode == AxisMode.radial || axisMode == AxisMode.polygonal)
                /*JSStyled*/                {
                        /*JSStyled*/                            var argument = pluginOption != null ? pluginOption.arguments : null;
                        /*JSStyled*/                            var strictMode = argument is IOptionStrictMode ? ((IOptionStrictMode)argument)._strictMode : (bool?)default;
                        /*JSStyled*/                            var argumentOption = argument is IRoundLayoutDataLabelForPieOption ? (IRoundLayoutDataLabelForPieOption)argument : new _RoundLayoutDataLabelForPieOption(argument == null ? null : argument.option(), strictMode);
                        /*JSStyled*/                            var scope = argumentOption.scope;
                        /*JSStyled*/                            if (scope != null)
                        /*JSStyled*/                            {
                            /*JSStyled*/                                if (scope != "point" && scope != "series")
                            /*JSStyled*/                                {
                                /*JSStyled*/                                    return null;
                                /*JSStyled*/                                }
                        /*JSStyled*/                            }

                        /*JSStyled*/                            return new _RoundLayoutDataLabelForPieDefinition(plotDefinition, argumentOption);
                /*JSStyled*/                }
            /*JSStyled*/            }

            /*JSStyled*/            return null;
        /*JSStyled*/        }
    }
/*JSSTYLED*/
    /*JSStyled*/    public class _RoundLayoutDataLabelForPieContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView> where TOwnerView : class, IBarCartesianPlotView where TOption : class, IRoundLayoutDataLabelForPieOption where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        /// <summary>
        /// Passes the owner plot view and definition straight to the base container view.
        /// </summary>
        public _RoundLayoutDataLabelForPieContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// Returns a label view only for an IBarRadialCartesianPointView whose _dataLabel content
        /// is non-null; every other point gets null. The option comes from the point's own text
        /// option through an "as" cast, so it is null when that option is not a pie label option.
        /// The text style is built from that same option.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView point)
        {
            /*JSStyled*/            var content = point._dataLabel();
            /*JSStyled*/            if (point is IBarRadialCartesianPointView)
            /*JSStyled*/            {
                /*JSStyled*/                if (content != null)
                /*JSStyled*/                {
                    /*JSStyled*/                    var barPoint = (IBarRadialCartesianPointView)point;
                    /*JSStyled*/                    var option = barPoint._getTextOption() as IRoundLayoutDataLabelForPieOption;
                    /*JSStyled*/                    return new _RoundLayoutDataLabelForPieView<IBarRadialCartesianPointView, IRoundLayoutDataLabelForPieOption>(barPoint, content, option, _buildTextStyle(option));
                /*JSStyled*/                }
            /*JSStyled*/            }

            /*JSStyled*/            return null;
        }

        /// <summary>
        /// Builds a new layout policy on every call from the owner and the container's current
        /// option. The owner cast holds because TOwnerView is constrained to IBarCartesianPlotView.
        /// </summary>
        private IPlotDataLabelViewListLayoutPolicy _layoutPolicy()
        {
            /*JSStyled*/            return new _RoundLayoutDataLabelForPieViewLayout((IBarCartesianPlotView)this._owner, (IRoundLayoutDataLabelForPieOption)this._getOption());
        }

        /// <summary>
        /// Delegates the positioning of every label view in _labelViews to the layout policy, using
        /// the given render and context.
        /// </summary>
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            /*JSStyled*/            var layoutPolicy = this._layoutPolicy();
            /*JSStyled*/            if (layoutPolicy != null)
            /*JSStyled*/            {
                /*JSStyled*/                layoutPolicy._layoutDataLabelViewList(render, this._labelViews, context);
            /*JSStyled*/            }
        }

        /// <summary>
        /// Does nothing unless context._renderLabel is set. It first clears the overlap flag on
        /// every pie label view, so flags from an earlier draw do not carry over, and then marks
        /// overlaps only when hideOverlap is on. The labels it renders are those whose overlap flag
        /// is unset or false. Label views that are not IRoundLayoutDataLabelForPieView are never
        /// reset and pass only if their flag is unset or false. The container's overlap policy runs
        /// after that list is built and before rendering.
        /// </summary>
        protected override void _drawView(IRender render, IRenderContext context)
        {
            /*JSStyled*/            if (context._renderLabel)
            /*JSStyled*/            {
                /*JSStyled*/                var labelViews = new List<IRoundLayoutDataLabelForPieView>();
                /*JSStyled*/                foreach (var l in this._labelViews)
                /*JSStyled*/                {
                    /*JSStyled*/                    if (l is IRoundLayoutDataLabelForPieView)
                    /*JSStyled*/                    {
                        /*JSStyled*/                        var labelView = (IRoundLayoutDataLabelForPieView)l;
                        /*JSStyled*/                        labelView._setOverlap(false);
                        /*JSStyled*/                        labelViews.push(labelView);
                    /*JSStyled*/                    }
                /*JSStyled*/                }

                /*JSStyled*/                if (_getOption().hideOverlap)
                /*JSStyled*/                {
                    /*JSStyled*/                    this._hideOverlap(labelViews);
                /*JSStyled*/                }

                /*JSStyled*/                var dataLabelsRender = _owner._getDataLabelsRender();
                /*JSStyled*/                var showLabels = this._labelViews.filter((a) =>
                /*JSStyled*/                    {
                 /*JSStyled*/                        return a._getOverlap().HasValue ? a._getOverlap().Value == false : true;
                 /*JSStyled*/                    });
                /*JSStyled*/                this._getOverlapPolicy()._applyOverlap(this);
                /*JSStyled*/                dataLabelsRender._render(render, showLabels, context);
            /*JSStyled*/            }
        }

        /// <summary>
        /// Greedy pairwise pass in list order: each label still visible marks every later visible
        /// label whose rectangle intersects its own. Earlier labels always win. With A, B, C where
        /// A meets B and B meets C but A does not meet C, B is hidden, and because hidden labels
        /// are skipped as the outer label, C stays visible. The pass compares each pair at most
        /// once, which is quadratic in the label count.
        /// </summary>
        private void _hideOverlap(List<IRoundLayoutDataLabelForPieView> labelViews)
        {
            /*JSStyled*/            for (var ii = 0; ii < labelViews.Count; ii++)
            /*JSStyled*/            {
                /*JSStyled*/                var labelView = labelViews[ii];
                /*JSStyled*/                if ((!labelView._getOverlap().HasValue || !labelView._getOverlap().Value))
                /*JSStyled*/                {
                    /*JSStyled*/                    for (var jj = ii + 1; jj < labelViews.Count; jj++)
                    /*JSStyled*/                    {
                        /*JSStyled*/                        var labelViewJJ = labelViews[jj];
                        /*JSStyled*/                        if (!labelViewJJ._getOverlap().HasValue || !labelViewJJ._getOverlap().Value)
                        /*JSStyled*/                        {
                            /*JSStyled*/                            if (labelView._getRectangle().intersectsWith(labelViewJJ._getRectangle()))
                            /*JSStyled*/                            {
                                /*JSStyled*/                                labelViewJJ._setOverlap(true);
                            /*JSStyled*/                            }
                        /*JSStyled*/                        }
                    /*JSStyled*/                    }
                /*JSStyled*/                }
            /*JSStyled*/            }
        }
    }
#endregion DataLabelForPie
}
