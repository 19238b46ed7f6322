/*
 * Builds and places floating data labels for bar points, and for funnel points on a plot with
 * swapped axes. Each label is a frame that holds a connecting line, a label shape and an
 * attachment agent manager for its point. _preparePadding measures every label and saves a y-range
 * padding wide enough for the widest one; _yRangePadding returns the saved list. After the base
 * layout, _updateLayout moves every label's connection point onto one shared x so the labels form
 * a column. Which side the column sits on depends on whether the y axis is reversed.
 */
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedBarFloatingDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IBelrovanSwappedBarFloatingDataPointLabelDefinition, GeneralPointDataLabelFrame>, IAxialPaddingConsumer, IQueryInterface
    {
        public _BelrovanSwappedBarFloatingDataPointLabelContainerView(IPlotView plotView, IBelrovanSwappedBarFloatingDataPointLabelDefinition definition) : base(plotView, definition)
        { }

        public List<double> _xRangePadding()
        {
            return null;
        }

        private List<double> _yRangePadding_storage;
        /// <summary>
        /// Returns null until _preparePadding has run, and after that the list it last stored.
        /// </summary>
        public List<double> _yRangePadding()
        {
            return _yRangePadding_storage;
        }

        /// <summary>
        /// Returns null when the point has no data label or is not a qualifying point, so no frame
        /// is made for it.
        /// </summary>
        protected override GeneralPointDataLabelFrame _createDataPointLabelView(IPointView pointView)
        {
            var dataLabel = pointView._dataLabel();
            if (dataLabel == null)
                return null;

            // Because && binds tighter than ||, every bar point qualifies, while a funnel point
            // qualifies only when its plot swaps the axes.
            if (pointView is ICartesianPointView cartesianPointView &&
                (cartesianPointView is IBarXyCartesianPointView ||
                cartesianPointView is IFunnelCartesianPointView
                && cartesianPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes()))
            {

                IGCESSwappedBarFloatingDataLabelOption _textOption_storage = cartesianPointView._getTextOption() as IGCESSwappedBarFloatingDataLabelOption;

                var connectingLineView = _createConnectingLineView(cartesianPointView, _textOption_storage);
                if (connectingLineView != null)
                {
                    var swappedFloatingLabelShape = _createLabelShape(dataLabel, _textOption_storage);
                    var attachmentAgentManager = _createAttachmentAgentManager(cartesianPointView);
                    // If the shape or manager cannot be made, no frame is returned at all, rather
                    // than a frame that has no content.
                    if (swappedFloatingLabelShape == null || attachmentAgentManager == null)
                        return null;

                    // Content is set before the frame is bound to its attachment agents.
                    connectingLineView._setContent(swappedFloatingLabelShape);

                    connectingLineView._bind(attachmentAgentManager);
                }
                return connectingLineView;
            }
            return null;
        }


        IAttachmentAgentManager _createAttachmentAgentManager(ICartesianPointView pointView)
        {
            // The manager holds a single agent, which ties the label to this one point.
            return new _AttachmentAgentManager(new _AttachmentAgent[] { new _BelrovanSwappedFloatingBarCartesianPointAttachmentAgent<ICartesianPointView>(pointView)});
        }

        GeneralPointDataLabelFrame _createConnectingLineView(IPointView _owner,
            IGCESSwappedBarFloatingDataLabelOption labelOption)
        {
            return new GeneralPointDataLabelFrame(_owner, labelOption.connectingLineStyle);
        }

        ILabelShapePrototype _createLabelShape(IDataLabelContent dataLabel, IGCESSwappedBarFloatingDataLabelOption labelOption)
        {
            // The text comes from the data label, and the text style comes from _buildTextStyle
            // applied to the option.
            var labelShape = new _LabelShape(dataLabel.text, _buildTextStyle(labelOption));
            labelShape.backgroundStyle = labelOption.style;

            // The junction layouter receives both the option and the finished shape.
            labelShape.junctionLayouter = new _BELROVANSwappedBarFloatingJunctionLayouter(labelOption, labelShape);
            return labelShape;
        }

        /// <summary>
        /// Alias for the base class's label list, used by both padding and layout.
        /// </summary>
        List<GeneralPointDataLabelFrame> _currentLabelViews { get { return _labelViews; } }

        public void _preparePadding(IRender render)
        {
            var labelOption = _definition._getBelrovanSwappedBarFloatingDataLabelOption();
            var paddingOutside = 0d;
            if (labelOption.paddingOutside != 0)
            {
                paddingOutside = labelOption.paddingOutside;
            }
            var paddingInside = 0d;
            if (labelOption.minPaddingInside != 0)
            {
                paddingInside = labelOption.minPaddingInside;
            }

            var maxLabelWidth = 0d;
            // Each label is resized first, so the widths that are compared are current for this
            // render.
            foreach (var labelView in _currentLabelViews)
            {
                labelView._refreshSize(render);
                maxLabelWidth = Math.Max(labelView.width, maxLabelWidth);
            }

            // The first entry is zero and the second holds all the space the label column needs.
            // For example, outside 5, inside 3 and widths 40 and 60 give {0, 68}.
            _yRangePadding_storage = new List<double> { 0, paddingInside + paddingOutside + maxLabelWidth };
        }



        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            base._layoutContent(render, context);
            _updateLayout();
        }

        private void _updateLayout()
        {
            var labelOption = _definition._getBelrovanSwappedBarFloatingDataLabelOption();
            var paddingOutside = 0.0;
            if (labelOption.paddingOutside != 0)
            {
                paddingOutside = labelOption.paddingOutside;
            }

            // On a normal y axis the column sits at the right edge of the layout view's rectangle.
            // On a reversed axis it sits at the left edge of the plot's own rectangle.
            if (!(_owner as IBarCartesianPlotView)._yAxisView()._scaleModel._getReversed())
            {
                // This step reuses the widths that were already measured and does not refresh
                // them.
                var maxLabelWidth = 0.0;
                foreach (var labelView in _currentLabelViews)
                {
                    maxLabelWidth = Math.Max(labelView.width, maxLabelWidth);
                }

                var clientRect = _owner._getLayoutView()._rectangle();
                foreach (var labelView in _currentLabelViews)
                {
                    var transformer = labelView._getMatrixTransformInfo() as IAnchoredTransformInfo;
                    if (transformer != null)
                    {
                        // Every label gets the same x, so their left edges line up. For example,
                        // right 500, outside 5 and widest label 60 give x = 435. Each label keeps
                        // its own y.
                        transformer._setConnectionPoint(clientRect.right - paddingOutside - maxLabelWidth, transformer._getConnectionPoint().y);
                    }
                }
            }
            else
            {
                var plotRect = _owner._rectangle();


                foreach (var labelView in _currentLabelViews)
                {
                    // Labels whose transform info is not anchored keep the position the base
                    // layout gave them.
                    var transformer = labelView._getMatrixTransformInfo() as IAnchoredTransformInfo;
                    if (transformer != null)
                    {
                        transformer._setConnectionPoint(plotRect.left + paddingOutside, transformer._getConnectionPoint().y);
                    }
                }
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            // The name is matched exactly as spelled. Any other name goes to the base class.
            if (name == "_IAxialPadingConsumerInner")
                return this;
            return base.queryInterface(name);
        }
    }
}
