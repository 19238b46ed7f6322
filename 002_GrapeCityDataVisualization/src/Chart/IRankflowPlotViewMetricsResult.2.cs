/*
 * Rankflow plot measurement: the overall size plus max sizes for nodes, head, left and right
 * ranks, category and flow titles, and the title size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowPlotViewMetricsResult :
        IRectangleViewMetricsResult
    {
        ISize _maxNodeSize { get; }
        ISize _maxHeadRankSize { get; }
        ISize _maxLeftRankSize { get; }
        ISize _maxRightRankSize { get; }
        ISize _maxCategoryTitleSize { get; }
        ISize _maxFlowTitleSize { get; }
        ISize _titleSize { get; }
    }
}
