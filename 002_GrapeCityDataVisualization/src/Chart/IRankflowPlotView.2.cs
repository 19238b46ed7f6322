/*
 * Rankflow plot view. Measuring it with a renderer and suggested size yields an
 * IRankflowPlotViewMetricsResult carrying max sizes for nodes, ranks and titles. Separate
 * traversals visit its flow views and its category title label views, each passing a caller
 * context to the callback, and _getRankflowTitleView returns the plot's own title label.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRankflowPlotView :
        IXyParallelPlotView,
        IIdentityView,
        IWithDataPointStyleOption,
        IWithHoverStyleOption,
        IWithSelectedStyleOption,
        IWithUnselectedStyleOption,
        IWithLabelViewTraversal
    {
        IRankflowPlotViewMetricsResult _measure(IRender render, ISize suggestedSize);

        void _traverseRankflowFlowView<TContext>(ITraverseCallbackWithContext<IRankflowFlowView, TContext> callback, TContext context)
            where TContext : ITraverseContext;

        void _traverseRankflowCategoryTitleView<TContext>(ITraverseCallbackWithContext<IRankflowLabelView, TContext> callback, TContext context)
            where TContext : ITraverseContext;

        IRankflowLabelView _getRankflowTitleView();
    }
}
