/*
 * Strategy that lays out a whole rankflow plot view inside a rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowPlotViewLayoutPolicy
    {
        void _layoutRankflowPlotView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowPlotView rankflowPlotView);
    }
}
