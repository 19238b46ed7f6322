/*
 * Picks a junction layouter by the shape's runtime type: plain label shapes get the rectangular
 * layouter, bubble labels get the bubble layouter, and any other shape gets null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _MultiFunctionalJunctionLayouterBuilder
    {
        public static IJunctionLayouter _build(IMultiFunctionalDataLabelOption option, IShapePrototype shape)
        {
            if (shape is _LabelShape)
                return new _MultiFunctionalJunctionLayouter(option, shape as _LabelShape);
            if (shape is _BubbleLabel)
                return new _MultiFunctionalBubbleJunctionLayouter(option, shape as _BubbleLabel);

            return null;
        }
    }
}
