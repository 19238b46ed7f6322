
/*
 * Gives stock points a default style built from "#FFF" and 1, with the other three arguments left
 * null.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _StockPointStyleBuilder<TPointView> : _PointWithSeriesStyleBuilder<TPointView> where TPointView : class, IStockPointView, IWithSeriesStyle
    {
		protected override IStyle _buildDefaultStyle()
		{
			return _StyleUtility._buildStyle(null, null, null, "#FFF", 1);
		}
	}
}
