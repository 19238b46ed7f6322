/*
 * Declares the merged legend data model whose items are custom itemized value-point legend items.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedCustomLegendDataModel : _MergedItemizedLegendDataModel<_CustomItemizedValuePointLegendItem>
    {
        public _MergedCustomLegendDataModel(ILegendDataModel a, ILegendDataModel b) : base(a,b)
        {
            
        }
    }

}
