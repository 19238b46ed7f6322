/*
 * Point view for radial parallel line series, passing every constructor argument unchanged to the
 * radial symbol point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
  public class _LineRadialParallelPointView : _RadialSymbolParallelPointView<IParallelSeriesView, IParallelPointData>
  {
    public _LineRadialParallelPointView(IParallelSeriesView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel, IPointStyleBuilder pointStyleBuilder) : base(seriesView, categoryValue, pointDataModel, pointStyleBuilder)
    {
    }
  }
}
