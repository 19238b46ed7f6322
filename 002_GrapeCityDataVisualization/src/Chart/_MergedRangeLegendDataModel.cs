/*
 * Merged itemized legend whose items are range point legend items; all of its behaviour comes from
 * the generic base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedRangeLegendDataModel :
        _MergedItemizedLegendDataModel<_ItemizedRangePointLegendItem>
    {
        public _MergedRangeLegendDataModel(
            ILegendDataModel a,
            ILegendDataModel b) : base(a, b)
        {
        }
    }
}
