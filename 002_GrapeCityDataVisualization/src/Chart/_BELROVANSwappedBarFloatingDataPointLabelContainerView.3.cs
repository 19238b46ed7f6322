/*
 * Builds data labels for floating bars on swapped plots and reserves room for them along the y
 * axis. The container acts as an IAxialPaddingConsumer, which it exposes through queryInterface.
 * It reports no x padding and reports the y range stored by _preparePadding. _preparePadding must
 * run before _yRangePadding returns anything but null, because it refreshes every label's size and
 * stores the padding that fits the widest label. After base layout, _setOffSetToPointDataLabel
 * moves each anchored label's connection point into a column at the plot edge, on the right when
 * the y axis is not reversed and on the left when it is, and keeps each label's y.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class
      _BelrovanSwappedBarFloatingDataPointLabelContainerView
      <TOwnerView, TOption, TDefinition>
      : _BaseDataPointLabelContainerView
      <TOwnerView, TOption, TDefinition, _GeneralPointDataLabelFrame>,
      IAxialPaddingConsumer, IQueryInterface
      where TOwnerView : class, IBarCartesianPlotView
      where TOption : class, IGCESSwappedBarFloatingDataLabelOption
      where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {

        public _BelrovanSwappedBarFloatingDataPointLabelContainerView
        (TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// Null until _preparePadding runs; afterwards it holds two values, 0.0 and the total
        /// padding needed for the labels.
        /// </summary>
        List<double> _yRange;

        /// <summary>
        /// Always returns null, so this container reports no padding along x.
        /// </summary>
        public List<double> _xRangePadding()
        {
            return null;
        }

        public List<double> _yRangePadding()
        {
            return _yRange;
        }

        protected override _GeneralPointDataLabelFrame _createDataPointLabelView(IPointView pointView)
        {
            IGCESSwappedBarFloatingDataLabelOption option;
            _GeneralPointDataLabelFrame point;
            var content = pointView._dataLabel();
            if (content == null)
            {
                return null;
            }

            if (pointView is ICartesianPointView)
            {
                var view = pointView as ICartesianPointView;
                // Xy bar points are accepted whatever their swap state, while funnel points are
                // accepted only when their axes are swapped. Every other cartesian point returns
                // null.
                if (!(view is IBarXyCartesianPointView)
                    && (!(view is IFunnelPointView) || !view._getSwapAxes()))
                {
                    return null;
                }
                // The cast target matches the TOption constraint, so the option and the
                // container's own option share one type.
                option = view._getTextOption()
                as IGCESSwappedBarFloatingDataLabelOption;
                point = _createPointDataLabel(view, option);
                if (point != null)
                {

                    var shape = _createShape(content, option);
                    // The manager holds one floating bar attachment agent that receives only the
                    // point view and no option values.
                    var agentManager =
                    _createAgentManager(view);

                    if (shape == null || agentManager == null)
                    {
                        return null;
                    }

                    point._setContent(shape);
                    point._bind(agentManager);
                }

                return point;

            }

            return null;
        }

        IAttachmentAgentManager _createAgentManager(ICartesianPointView pointView)
        {
            return new _AttachmentAgentManager(new[]
            {
                new
                _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent<ICartesianPointView>(pointView)
            });
        }

        /// <summary>
        /// The frame takes only the connecting line style, with no rotation or offset applied,
        /// because positions are set later by _setOffSetToPointDataLabel.
        /// </summary>
        _GeneralPointDataLabelFrame _createPointDataLabel
        (IPointView pointView, IGCESSwappedBarFloatingDataLabelOption option)
        {
            var point = new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);
            return point;
        }

        /// <summary>
        /// Always builds a plain label shape, since this container has no bubble variant.
        /// </summary>
        ILabelShapePrototype _createShape
        (IDataLabelContent content, IGCESSwappedBarFloatingDataLabelOption option)
        {
            var label = new _LabelShape(content.text, _buildTextStyle(option));
            label.backgroundStyle = option.style;
            label.junctionLayouter =
            new _BELROVANSwappedBarFloatingJunctionLayouter(option, label);
            return label;
        }

        /// <summary>
        /// Returns the base class's _labelViews list itself, so the loops below walk the
        /// container's current labels.
        /// </summary>
        List<_GeneralPointDataLabelFrame> _pointDataLabel_()
        {
            return _labelViews;
        }

        public void _preparePadding(IRender render)
        {
            double offset = 0.0d;
            var option = _getOption();
            // The zero checks only avoid assigning zero, and the result equals paddingOutside
            // either way; the same holds for minPaddingInside below.
            if (option.paddingOutside != 0)
            {
                offset = option.paddingOutside;
            }

            double insideOffset = 0.0d;
            if (option.minPaddingInside != 0)
            {
                insideOffset = option.minPaddingInside;
            }

            double maxWidth = 0.0d;
            foreach (var pointDataLabel in _pointDataLabel_())
            {
                // Sizes are refreshed here with the render. _setOffSetToPointDataLabel reads width
                // without refreshing, so it relies on the widths set by this call.
                pointDataLabel._refreshSize(render);
                maxWidth = Math.Max(pointDataLabel.width, maxWidth);
            }

            // For example, paddingOutside 5, minPaddingInside 3 and a widest label of 40 give a
            // range of 0 to 48. With no labels the end is just the two paddings.
            _yRange = new List<Double> { 0.0d, insideOffset + offset + maxWidth };
        }

        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The connection points are overwritten after base layout, so the shifts apply to
            // labels the base has already positioned.
            base._layoutContent(render, context);
            _setOffSetToPointDataLabel();
        }

        void _setOffSetToPointDataLabel()
        {
            var option = _getOption();
            double offset = 0.0d;
            if (option.paddingOutside != 0)
            {
                offset = option.paddingOutside;
            }

            // If the y axis is not reversed, all labels share x = right edge of the layout view's
            // rectangle - paddingOutside - widest label; for example, right 500, padding 5 and
            // widest 40 give x 455.
            if (!_owner._yAxisView()._scaleModel._getReversed())
            {
                double maxWidth = 0.0d;
                foreach (var pointDataLabel in _pointDataLabel_())
                {
                    maxWidth = Math.Max(pointDataLabel.width, maxWidth);
                }

                var rect = _owner._getLayoutView()._rectangle();
                foreach (var pointDataLabel in _pointDataLabel_())
                {
                    // Labels whose transform info is not anchored keep the position the base
                    // layout gave them.
                    if (pointDataLabel._getMatrixTransformInfo()
                       is IAnchoredTransformInfo anchoredInfo)
                    {
                        anchoredInfo._setConnectionPoint
                        (rect.right - offset - maxWidth,
                        anchoredInfo._getConnectionPoint().y);
                    }
                }
            }
            else
            {
                // If the y axis is reversed, x is the owner's own left edge plus paddingOutside;
                // for example, left 20 and padding 5 give x 25. Label width is not used in this
                // branch.
                var rect = _owner._rectangle();
                foreach (var pointDataLabel in _pointDataLabel_())
                {
                    if (pointDataLabel._getMatrixTransformInfo()
                       is IAnchoredTransformInfo anchoredInfo)
                    {
                        anchoredInfo._setConnectionPoint
                        (rect.left + offset,
                        anchoredInfo._getConnectionPoint().y);
                    }
                }
            }
        }

        /// <summary>
        /// Returns this container for the IAxialPaddingConsumer name so that padding callers can
        /// find it, and passes every other name to the base.
        /// </summary>
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IAxialPaddingConsumer")
            {
                return this;
            }

            return base.queryInterface(name);
        }
    }
}
