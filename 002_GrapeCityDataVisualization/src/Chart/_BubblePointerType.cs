/*
 * Lists the four sides a bubble pointer can take, with Bottom as 0.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum _BubblePointerType
    {
        Bottom,
        Top,
        Left,
        Right,
    }
}
