/*
 * Builds data labels for the points of radial bar plots and attaches each label with a donut
 * flipping agent. _createDataPointLabelView skips a point if it has no label content, is not a
 * radial bar point, or belongs to a plot whose config option sets swapAxes. For every other point
 * it makes a frame with _createPointDataLabel and a shape with _createShape. It then binds the
 * frame to an agent manager that holds one donut flipping attachment agent built from the option's
 * placement and position. The shape is set on the frame and the manager is bound before the frame
 * is returned.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanDonutFlippingDataPointLabelContainerView<TOwnerView, TOption, TDefinition> :
        _BaseDataPointLabelContainerView<TOwnerView, TOption, TDefinition, IDataLabelView>
        where TOwnerView : class, IPlotView where TOption : class, IDataLabelOption
        where TDefinition : class, IDataLabelDefinition, IWithOption<TOption>
    {

        public _BelrovanDonutFlippingDataPointLabelContainerView(TOwnerView owner, TDefinition definition)
            : base(owner, definition)
        {
        }

        /// <summary>
        /// Returns null for any point that cannot carry a donut flipping label, so the base
        /// container gets no view for it.
        /// </summary>
        protected override IDataLabelView _createDataPointLabelView(IPointView pointView)
        {
            IGCESDonutFlippingDataLabelOption option;
            _GeneralPointDataLabelFrame point;

            var content = pointView._dataLabel();
            if (content == null)
            {
                return null;
            }

            if (pointView is IBarRadialCartesianPointView)
            {
                var view = pointView as IBarRadialCartesianPointView;
                // When the plot definition swaps axes, the radial bar point gets no label from
                // this container.
                if (pointView._getPlotDefinition()._plotConfigOption.swapAxes)
                {
                    return null;
                }

                // The point's text option is cast to the donut flipping option, which supplies
                // placement and position to the agent and angle, offset and styles to the frame
                // and shape.
                option = view._getTextOption() as IGCESDonutFlippingDataLabelOption;
                point = _createPointDataLabel(view, option);
                if (point != null)
                {
                    var shape = _createShape(content, option);
                    // The manager wraps exactly one agent, which decides where the label attaches
                    // to its radial bar.
                    var agentManager = new _AttachmentAgentManager(new[]
                    {
                            new _BELROVANDonutFlippingPointAttachmentAgent(view, option.placement, option.position)
                        });

                    // If either piece is missing, the label is dropped entirely rather than
                    // returned half built.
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

        /// <summary>
        /// Sets rotate from angle and relativeRotate from relativeAngle, then applies the parsed
        /// offset; when parsing yields null, the frame keeps its own x and y offsets.
        /// </summary>
        _GeneralPointDataLabelFrame
        _createPointDataLabel(IPointView pointView, IGCESDonutFlippingDataLabelOption option)
        {
            var point = new _GeneralPointDataLabelFrame(pointView, option.connectingLineStyle);
            point.rotate = option.angle;
            point.relativeRotate = option.relativeAngle;
            var offset = _AnnotationLib._parseCoordinateValue(option.offset);
            if (offset != null)
            {
                point.xOffset = offset.x;
                point.yOffset = offset.y;
            }
            return point;
        }

        /// <summary>
        /// The Default shape type gets a bubble label with a bubble junction layouter and the
        /// option's textStyle. Every other shape type gets a plain label shape whose text style
        /// comes from _buildTextStyle.
        /// </summary>
        ILabelShapePrototype _createShape(IDataLabelContent content,
        IGCESDonutFlippingDataLabelOption option)
        {
            if (option.shape == DataLabelShapeType.Default)
            {
                var bubbleLabel = new _BubbleLabel(content.text);
                bubbleLabel.junctionLayouter = new _BELROVANDonutFlippingBubbleJunctionLayouter(option, bubbleLabel);
                bubbleLabel.backgroundStyle = option.style;
                bubbleLabel.textStyle = option.textStyle;
                return bubbleLabel;
            }
            else
            {
                var label = new _LabelShape(content.text, _buildTextStyle(option));
                label.junctionLayouter = new _BELROVANDonutFlippingJunctionLayouter(option, label);
                label.backgroundStyle = option.style;
                return label;
            }
        }
    }
}
