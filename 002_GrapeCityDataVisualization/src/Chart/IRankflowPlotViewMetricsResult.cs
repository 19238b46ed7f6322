namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// RankflowPlotView测量结果
    /// </summary>
    public interface IRankflowPlotViewMetricsResult : IRectangleViewMetricsResult
    {
        /// <summary>
        /// 节点View的测量结果
        /// </summary>
        ISize _maxNodeSize { get; }


        /// <summary>
        /// maxHeadRankView主节点测量结果
        /// </summary>
        ISize _maxHeadRankSize { get; }


        /// <summary>
        /// maxLeftRankView非主节点测量结果
        /// </summary>
        ISize _maxLeftRankSize { get; }

        /// <summary>
        /// maxRightRankView非主节点测量结果
        /// </summary>
        ISize _maxRightRankSize { get; }


        /// <summary>
        /// maxtitleView
        /// </summary>
        ISize _maxCategoryTitleSize { get; }


        /// <summary>
        /// maxFlowTitleView
        /// </summary>
        ISize _maxFlowTitleSize { get; }


        /// <summary>
        /// 标题Size
        /// </summary>
        ISize _titleSize { get; }
    }
}
