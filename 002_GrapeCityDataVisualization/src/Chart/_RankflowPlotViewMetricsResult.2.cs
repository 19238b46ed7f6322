/*
 * Measurement result for a rankflow plot: next to the overall size held by the base result it
 * carries the largest node, head rank, left rank, right rank, category title and flow title sizes,
 * plus the title size, all set once in the constructor and only read afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal class _RankflowPlotViewMetricsResult : _RectangleViewMetricsResult, IRankflowPlotViewMetricsResult
    {
        /// <summary>
        /// Each argument is stored as given, with no copying or null check.
        /// </summary>
        public _RankflowPlotViewMetricsResult(ISize size, ISize maxNodeSize, ISize maxHeadRankSize, ISize maxLeftRankSize,
            ISize maxRightRankSize, ISize titleSize, ISize maxCategoryTitleSize, ISize maxFlowTitleSize) : base(size)
        {
            _maxNodeSize = maxNodeSize;
            _maxHeadRankSize = maxHeadRankSize;
            _maxLeftRankSize = maxLeftRankSize;
            _maxRightRankSize = maxRightRankSize;
            _titleSize = titleSize;
            _maxCategoryTitleSize = maxCategoryTitleSize;
            _maxFlowTitleSize = maxFlowTitleSize;
        }

        public ISize _maxNodeSize { get; private set; }

        public ISize _maxHeadRankSize { get; private set; }

        public ISize _maxLeftRankSize { get; private set; }

        public ISize _maxRightRankSize { get; private set; }

        public ISize _maxCategoryTitleSize { get; private set; }

        public ISize _maxFlowTitleSize { get; private set; }

        public ISize _titleSize { get; private set; }
    }
}
