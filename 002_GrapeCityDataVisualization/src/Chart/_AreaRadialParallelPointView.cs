/*
 * Point view for area radial parallel plots; it adds nothing of its own and passes every argument
 * to the radial symbol parallel point view.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _AreaRadialParallelPointView : _RadialSymbolParallelPointView<IParallelSeriesView, IParallelPointData> {
        public _AreaRadialParallelPointView(
            IParallelSeriesView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel, IPointStyleBuilder pointStyleBuilder
        ) : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder) { }
    }
}
