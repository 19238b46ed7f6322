/*
 * Plot view for area radial parallel plots. It keeps the radial parallel layout of its base and
 * decides only the series type, wrapping each parallel series data in an
 * _AreaRadialParallelSeriesView.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _AreaRadialParallelPlotView<TOwnerView> : _RadialParallelPlotView<TOwnerView, IParallelSeriesView, IParallelPlotDefinition, IParallelPlotData>, IAreaRadialParallelPlotView where TOwnerView : class, IPlotListLayoutView {
        public _AreaRadialParallelPlotView(TOwnerView layoutView, IParallelPlotDefinition definition, IParallelPlotData plotData) : base(layoutView, definition, plotData) { }

        protected override IParallelSeriesView _createSeriesView(IParallelSeriesData series) {
            return new _AreaRadialParallelSeriesView(this, series);
        }
    }
}
