/*
 * Creates the label shape for a data label from the option's shape type. Bubbles and plain labels
 * get a junction layouter from the layouter builder plus the option's background style, while
 * balloons get no layouter. Bubble and balloon take their text style from the option, but plain
 * labels use the textStyle argument.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _MultiFunctionalLabelShapeBuilder
    {
        public static ILabelShapePrototype _build(IDataLabelContent content, IMultiFunctionalDataLabelOption option, IStyle textStyle)
        {
            if (option.shape == DataLabelShapeType.Bubble)
            {
                var bubble = new _BubbleLabel(content.text);
                bubble.junctionLayouter = _MultiFunctionalJunctionLayouterBuilder._build(option, bubble);
                bubble.backgroundStyle = option.style;
                bubble.textStyle = option.textStyle;
                return bubble;
            }
            else if (option.shape == DataLabelShapeType.Balloon)
            {
                return new _BalloonLabel(content.text)
                {
                    textStyle = option.textStyle,
                    backgroundStyle = option.style
                };
            }

            // Any shape type other than Bubble or Balloon falls through to a plain label shape.
            var labelShape = new _LabelShape(content.text, textStyle);
            labelShape.junctionLayouter = _MultiFunctionalJunctionLayouterBuilder._build(option, labelShape);
            labelShape.backgroundStyle = option.style;
            return labelShape;
        }
    }
}
