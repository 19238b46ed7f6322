/*
 * Creates the label views for data points of bar charts with swapped axes using the alignment
 * option. For each point it checks for label content, a bar point view and swapped axes. It then
 * builds a frame from the option's line style, angle and offset, and a label shape chosen by the
 * option's shape type. The frame gets that content and an attachment agent that applies the
 * option's horizontal and vertical alignment.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSwappedBarAlignmentDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
        where TOwnerView : class, IPlotView 
        where TOption : class, IDataLabelOption
        where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        public _BelrovanSwappedBarAlignmentDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {
        }

        /// <summary>
        /// A null result means no label for this point: no label content, a point view that is not
        /// a bar point, or axes that are not swapped.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            IDataLabelContent dataLabelContent = pointView._dataLabel();
            if (dataLabelContent == null)
            {
                return null;
            }

            if (!(pointView is IBarXyCartesianPointView)) {
                return null;
            }

            IGCESSwappedBarAlignmentDataLabelOption option = null;
            var container = pointView as IBarXyCartesianPointView;
            if (!container._getSwapAxes()) {
                return null;
            }
            option = container._getTextOption() as IGCESSwappedBarAlignmentDataLabelOption;

            _GeneralPointDataLabelFrame frame = _createFrame(container, option);
            if (frame == null) {
                return null;
            }
            ILabelShapePrototype prototype = _createPrototype(dataLabelContent, option);
            // The manager holds a single alignment agent built from the point view and the
            // option's hAlign and vAlign.
            IAttachmentAgentManager attachmentAgentManager = new _AttachmentAgentManager(new []{new _BELROVANSwappedBarAlignmentPointAttachmentAgent(container, option.hAlign, option.vAlign) });

            if (prototype == null || attachmentAgentManager == null) {
                return null;
            }
            // Content is set on the frame before the attachment agents are bound.
            frame._setContent(prototype);
            frame._bind(attachmentAgentManager);

            return frame;
        }

        /// <summary>
        /// The rotation comes from the option's angle; when the offset cannot be parsed, the frame
        /// keeps its default offsets.
        /// </summary>
        private _GeneralPointDataLabelFrame _createFrame(IBarXyCartesianPointView pointView, IGCESSwappedBarAlignmentDataLabelOption option)
        {
            _GeneralPointDataLabelFrame frame = new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);
            frame.rotate = option.angle;
            ICoordinateValue offset = _AnnotationLib._parseCoordinateValue(option.offset);
            if (offset != null)
            {
                frame.xOffset = offset.x;
                frame.yOffset = offset.y;
            }
            return frame;
        }

        /// <summary>
        /// A bubble shape gets a bubble label that takes the option's text style directly. Every
        /// other shape gets a plain label shape with a text style built from the option. Both get
        /// the option's background style and an alignment junction layouter tied to the new shape.
        /// </summary>
        private ILabelShapePrototype _createPrototype(IDataLabelContent dataLabelContent, IGCESSwappedBarAlignmentDataLabelOption option)
        {
            if (option.shape == DataLabelShapeType.bubble)
            {
                _BubbleLabel bubbleLabel = new _BubbleLabel(dataLabelContent.text);
                bubbleLabel.backgroundStyle = option.style;
                bubbleLabel.junctionLayouter = new _BELROVANSwappedBarAlignmentBubbleJunctionLayouter(option, bubbleLabel);
                bubbleLabel.textStyle = option.textStyle;
                return bubbleLabel;
            }

            _LabelShape labelShape = new _LabelShape(dataLabelContent.text, _buildTextStyle(option));
            labelShape.backgroundStyle = option.style;
            labelShape.junctionLayouter = new _BELROVANSwappedBarAlignmentJunctionLayouter(option, labelShape);
            return labelShape;
        }
    }
}
