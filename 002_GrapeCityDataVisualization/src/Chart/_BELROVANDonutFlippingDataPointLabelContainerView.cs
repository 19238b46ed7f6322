/*
 * Builds the data labels for radial bar points when the plot does not swap axes, driven by the
 * point's donut-flipping label option. The overridden factory checks the point and its label text,
 * then builds a frame from the option's offset and angles. It then adds a bubble or plain label
 * shape and binds the frame to an attachment agent. When the point has no label text, is not a
 * radial bar point, or the plot swaps axes, the point gets no label.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanDonutFlippingDataPointLabelContainerView<TOwnerView, TOption, TDefinition> : _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
        where TOwnerView : class, IPlotView
        where TOption : class, IDataLabelOption
        where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {
        public _BelrovanDonutFlippingDataPointLabelContainerView(TOwnerView owner, TDefinition definition) : base(owner, definition)
        {

        }

        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            var content = pointView._dataLabel();
            if (content == null)
                return null;

            // The type pattern both filters points and supplies the typed `point` that the agent
            // and the text option need.
            if (!(pointView is IBarRadialCartesianPointView point) || pointView._getPlotDefinition()._plotConfigOption.swapAxes)
                return null;

            var labelOption = point._getTextOption() as IGCESDonutFlippingDataLabelOption;

            _GeneralPointDataLabelFrame labelView = this._createLabelView(point, labelOption);

            if (labelView == null)
                return null;

            ILabelShapePrototype labelShape = this._createLabelShape(content, labelOption);

            // The agent gets the option's placement and position, which decide where the label
            // sits relative to its point.
            var agentManager = new _AttachmentAgentManager(
                    new _BELROVANDonutFlippingPointAttachmentAgent(point, labelOption.placement, labelOption.position)
                );

            if (labelShape == null || agentManager == null)
                return null;

            // Content and agent are attached only after every part has been built, so no
            // half-built frame is returned.
            labelView._setContent(labelShape);
            labelView._bind(agentManager);

            return labelView;
        }

        private _GeneralPointDataLabelFrame _createLabelView(IPointView pointView, IGCESDonutFlippingDataLabelOption option)
        {
            var labelView = new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);

            // When the offset does not parse to a coordinate, the frame keeps its own default x
            // and y offsets.
            ICoordinateValue coordinateOffset = _AnnotationLib._parseCoordinateValue(option.offset);

            if (coordinateOffset != null)
            {
                labelView.xOffset = coordinateOffset.x;
                labelView.yOffset = coordinateOffset.y;
            }

            // option
            labelView.relativeRotate = option.relativeAngle;

            labelView.rotate = option.angle;

            return labelView;
        }

        private ILabelShapePrototype _createLabelShape(IDataLabelContent content, IGCESDonutFlippingDataLabelOption option)
        {
            // Only Bubble gives a bubble, which takes the text style as it is. Every
            // other shape gets a plain label whose text style is built from the option.
            if (option.shape == DataLabelShapeType.Bubble)
            {
                var bubble = new _BubbleLabel(content.text);
                bubble.backgroundStyle = option.style;
                // Each shape kind gets its own junction layouter, built from the same option and
                // the shape it lays out.
                bubble.junctionLayouter = new _BELROVANDonutFlippingBubbleJunctionLayouter(option, bubble);
                bubble.textStyle = option.textStyle;
                return bubble;
            }
            else
            {
                // The plain label takes a text style built from the whole option, where the bubble
                // above takes the raw text style.
                var label = new _LabelShape(content.text, _buildTextStyle(option));
                label.backgroundStyle = option.style;
                label.junctionLayouter = new _BELROVANDonutFlippingJunctionLayouter(option, label);
                return label;
            }
        }
    }
}
