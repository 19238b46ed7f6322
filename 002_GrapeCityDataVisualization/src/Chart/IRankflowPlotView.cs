namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// RankflowPlotView
    /// </summary>
    public interface IRankflowPlotView : IXyParallelPlotView, IWithLabelViewTraversal, IWithSwapAxes
    {
        /// <summary>
        /// 测量
        /// </summary>
        /// <param name="render"></param>
        /// <param name="suggestedSize"></param>
        /// <returns></returns>
        IRankflowPlotViewMetricsResult _measure(IRender render, ISize suggestedSize);


        /// <summary>
        /// 遍历FlowView
        /// </summary>
        /// <typeparam name="TContext"></typeparam>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        void _traverseRankflowFlowView<TContext>(ITraverseCallbackWithContext<IRankflowFlowView, TContext> callback,TContext context) where TContext : class, ITraverseContext;


        /// <summary>
        /// 遍历Title
        /// </summary>
        /// <typeparam name="TContext"></typeparam>
        /// <param name="callback"></param>
        /// <param name="context"></param>
        void _traverseRankflowCategoryTitleView<TContext>(ITraverseCallbackWithContext<IRankflowLabelView, TContext> callback, TContext context) where TContext : class, ITraverseContext;

        /// <summary>
        /// 获取TitleRankView
        /// </summary>
        /// <returns></returns>
        IRankflowLabelView _getRankflowTitleView();

    }


    /// <summary>
    /// RankflowPlotView布局策略
    /// </summary>
    public interface IRankflowPlotViewLayoutPolicy
    {
        /// <summary>
        /// 布局RankflowPlotView
        /// </summary>
        /// <param name="render">renrder</param>
        /// <param name="rectangle"></param>
        /// <param name="context"></param>
        /// <param name="rankflowPlotView"></param>
        void _layoutRankflowPlotView(IRender render, IRectangle rectangle, IRenderContext context, IRankflowPlotView rankflowPlotView);
    }
}
