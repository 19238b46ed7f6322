/*
 * Supplies the plot view for radial parallel line charts, reusing the radial parallel plot layout
 * and changing only the series view it creates.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
	public class _LineRadialParallelPlotView<TOwnerView>
		: _RadialParallelPlotView<TOwnerView, IParallelSeriesView, IParallelPlotDefinition, IParallelPlotData>,
		ILineRadialParallelPlotView

		where TOwnerView : class, IPlotListLayoutView
	{
		public _LineRadialParallelPlotView(TOwnerView layoutView, IParallelPlotDefinition definition, IParallelPlotData plotData)
			: base(layoutView, definition, plotData)
		{
		}

		/// <summary>
		/// Every series gets a closed-polyline line series view bound to this plot.
		/// </summary>
		protected override IParallelSeriesView _createSeriesView(IParallelSeriesData series)
		{
			return new _LineRadialParalleSeriesView(this, series);
		}
	}
}
