/*
 * Takes legend views with their rectangles through push, and arranges them through layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendListViewLayouter
    {
        void push(ILegendView view, IRectangle legendRect);

        void layout();
    }
}
