/*
 * Holds a rankflow plot's measured size together with the largest sizes of nodes, of head, left
 * and right rank labels, of category and flow titles, and the title size. The values are kept
 * exactly as the caller passes them and cannot be reassigned from outside, because the setters are
 * private.
 */
namespace GrapeCity.DataVisualization.Chart
{
	internal class _RankflowPlotViewMetricsResult : _RectangleViewMetricsResult, IRankflowPlotViewMetricsResult
	{
		public _RankflowPlotViewMetricsResult(ISize size, ISize maxNodeSize, ISize maxHeadRankSize, ISize maxLeftRankSize, ISize maxRightRankSize, ISize titleSize, ISize maxCategoryTitleSize, ISize maxFlowTitleSize)
			: base(size)
		{
			this._maxNodeSize = maxNodeSize;
			this._maxHeadRankSize = maxHeadRankSize;
			this._maxLeftRankSize = maxLeftRankSize;
			this._maxRightRankSize = maxRightRankSize;
			this._maxCategoryTitleSize = maxCategoryTitleSize;
			this._maxFlowTitleSize = maxFlowTitleSize;
			this._titleSize = titleSize;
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
