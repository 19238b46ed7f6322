/*
 * Creates the shape for a data point's label text according to the option's shape type. Bubble and
 * default labels get a junction layouter built for them; balloon labels get none here.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MultiFunctionalLabelShapeBuilder
    {
        public static ILabelShapePrototype _build(IDataLabelContent content, IMultiFunctionalDataLabelOption option, IStyle textStyle)
        {
            if (option.shape == DataLabelShapeType.Bubble)
            {
                var bubble = new _BubbleLabel(content.text);
                bubble.junctionLayouter = _MultiFunctionalJunctionLayouterBuilder._build(option, bubble);
                // Bubbles take text style from the option and ignore the textStyle parameter.
                bubble.backgroundStyle = option.style;
                bubble.textStyle = option.textStyle;
                return bubble;
            }
            if (option.shape == DataLabelShapeType.Balloon)
            {
                // Balloons also use option.textStyle, and no junction layouter is assigned.
                return new _BalloonLabel(content.text)
                {
                    textStyle = option.textStyle,
                    backgroundStyle = option.style
                };
            }
            // Any other shape type falls through to a plain label styled by the textStyle passed
            // in, not option.textStyle.
            var label = new _LabelShape(content.text, textStyle);
            label.junctionLayouter = _MultiFunctionalJunctionLayouterBuilder._build(option, label);
            label.backgroundStyle = option.style;
            return label;
        }
    }
}
