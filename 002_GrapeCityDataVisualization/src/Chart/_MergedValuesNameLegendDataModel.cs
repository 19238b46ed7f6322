/*
 * Declares the merged legend data model whose items are itemized values-name legend items.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValuesNameLegendDataModel : _MergedItemizedLegendDataModel<_ItemizedValuesNameLegendItem>
    {
        public _MergedValuesNameLegendDataModel(ILegendDataModel a,ILegendDataModel b):base(a,b)
        {
        }
    }
}
