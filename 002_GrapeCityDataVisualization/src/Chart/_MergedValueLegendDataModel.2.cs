/*
 * Merged itemized legend of value point items that also carries a symbol definition iterator. The
 * constructor leaves the iterator unset, so other code must assign it.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValueLegendDataModel : _MergedItemizedLegendDataModel<_ItemizedValuePointLegendItem>
    {
        private ISymbolDefinitionIterator __symbolDefinitionIterator1;

        public _MergedValueLegendDataModel(ILegendDataModel a, ILegendDataModel b) : base(a, b)
        {

        }

        public ISymbolDefinitionIterator __symbolDefinitionIterator
        {
            get => __symbolDefinitionIterator1;
            set => __symbolDefinitionIterator1 = value;
        }
    }
}
