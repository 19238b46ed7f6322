/*
 * Lists the bubble pointer directions as four values: bottom, top, left and right.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public enum _BubblePointerType
    {
        Bottom, Top, Left, Right
    }
}
