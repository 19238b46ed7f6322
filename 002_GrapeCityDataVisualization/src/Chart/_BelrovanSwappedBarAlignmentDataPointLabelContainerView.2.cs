/*
 * Creates a label view for each bar point on a plot with swapped axes, based on the point's
 * alignment label option. _createDataPointLabelView returns null when the point has no label
 * content, is not a cartesian bar point view, or its plot's axes aren't swapped. Otherwise it
 * builds a frame that carries the connecting line style, offset and rotation. It then puts a
 * bubble or plain label shape into the frame and binds an attachment agent driven by the option's
 * horizontal and vertical alignment.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents the container of belrovan swapped bar alignment data point label views.
    /// </summary>
    public class _BelrovanSwappedBarAlignmentDataPointLabelContainerView : _BaseDataPointLabelContainerView<IPlotView, IDataLabelDefinition, IDataLabelView>
    {
        /// <summary>
        /// Initializes _BelrovanSwappedBarAlignmentDataPointLabelContainerView.
        /// </summary>
        /// <param name="plotView">The plot view.</param>
        /// <param name="definition">The data label definition.</param>
        public _BelrovanSwappedBarAlignmentDataPointLabelContainerView(IPlotView plotView, IDataLabelDefinition definition) : base(plotView, definition)
        {
        }

        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            var content = pointView._dataLabel();
            if (content == null)
            {
                return null;
            }
            var barPointView = pointView as IBarXyCartesianPointView;
            if (barPointView == null)
                return null;
            if ((barPointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._isSwapedAxes()))
            {
                // The cast gives the alignment-specific option, which supplies the connecting line
                // style, offset, angle, shape, styles and alignment used below.
                var option = (pointView._getTextOption()) as IGCESSwappedBarAlignmentDataLabelOption;
                var containerFrame = _createContaierFrame(barPointView, option);
                if (containerFrame != null)
                {
                    var shape = _createLabelShape(content, option);
                    // The manager holds a single agent, tied to this bar point and to the option's
                    // hAlign and vAlign.
                    var attachmentAgent = new _AttachmentAgentManager(new _AttachmentAgent[] { new _BELROVANSwappedBarAlignmentPointAttachmentAgent(barPointView, option.hAlign, option.vAlign) });
                    if (shape == null || attachmentAgent == null)
                    {
                        return null;
                    }
                    //Assign content before attachment agent, because we must have barshapeview first.
                    containerFrame._setContent(shape);
                    containerFrame._bind(attachmentAgent);
                }
                return containerFrame;
            }
            return null;
        }

        private GeneralPointDataLabelFrame _createContaierFrame(IBarXyCartesianPointView pointView, IGCESSwappedBarAlignmentDataLabelOption option)
        {
            var r = new GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);

            // If the offset doesn't parse to a coordinate, the frame keeps its default x and y
            // offsets, but the rotation is set from the angle in both cases.
            var offset = AnnotationLib._parseCoordinateValue(option.offset);
            r.rotate = option.angle;

            if (offset != null)
            {
                r.xOffset = offset.x;
                r.yOffset = offset.y;
            }
            return r;
        }

        private ILabelShapePrototype _createLabelShape(IDataLabelContent text, IGCESSwappedBarAlignmentDataLabelOption option)
        {
            // A bubble label takes the option's text style as is, while a plain shape gets its
            // text style from _buildTextStyle. Each shape gets a junction layouter built around
            // that same shape and uses the option's style as its background.
            if (option.shape == DataLabelShapeType.Bubble)
            {
                var r = new _BubbleLabel(text.text);
                r.junctionLayouter = new _BELROVANSwappedBarAlignmentBubbleJunctionLayouter(option, r);
                r.textStyle = option.textStyle;
                r.backgroundStyle = option.style;
                return r;
            }
            else
            {
                var shape = new _LabelShape(text.text, _buildTextStyle(option));
                shape.junctionLayouter = new _BELROVANSwappedBarAlignmentJunctionLayouter(option, shape);
                shape.backgroundStyle = option.style;
                return shape;
            }
        }
    }
}
