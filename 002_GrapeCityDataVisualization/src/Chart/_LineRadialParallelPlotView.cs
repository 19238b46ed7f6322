/*
 * Radial parallel plot view whose only addition is the series view factory. Each series becomes a
 * line radial series view owned by this plot view.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineRadialParallelPlotView<TOwnerView> : _BaseRadialParallelPlotView<TOwnerView, IParallelPlotDefinition, IParallelPlotData, IParallelSeriesView> where TOwnerView : class, IPlotListLayoutView
    {
        public _LineRadialParallelPlotView(TOwnerView ownerView, IParallelPlotDefinition definition, IParallelPlotData plotData) : base(ownerView, definition, plotData)
        {
        }

        protected override IParallelSeriesView _createSeriesView(IParallelSeriesData series) => new _LineRadialParalleSeriesView<_LineRadialParallelPlotView<TOwnerView>>(this, series);

    }
}
