/*
 * Radial parallel plot view for area plots that takes its behavior from
 * _BaseRadialParallelPlotView and only decides that each series is drawn by an
 * _AreaRadialParallelSeriesView owned by this plot view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AreaRadialParallelPlotView<TOwnerView> : _BaseRadialParallelPlotView<TOwnerView, IParallelPlotDefinition, IParallelPlotData, IParallelSeriesView> where TOwnerView : class, IPlotListLayoutView
    {
        public _AreaRadialParallelPlotView(TOwnerView ownerView, IParallelPlotDefinition definition, IParallelPlotData plotData) : base(ownerView, definition, plotData)
        {
        }
        protected override IParallelSeriesView _createSeriesView(IParallelSeriesData series)
        {
            return new _AreaRadialParallelSeriesView<_AreaRadialParallelPlotView<TOwnerView>>(this, series);
        }
    }
}
