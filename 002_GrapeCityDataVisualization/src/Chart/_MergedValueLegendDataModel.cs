/*
 * Merged itemized legend of value point items that also carries a settable symbol definition
 * iterator. The iterator is stored as given and stays null until it is set; otherwise the class
 * adds nothing to the generic base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedValueLegendDataModel : 
        _MergedItemizedLegendDataModel<_ItemizedValuePointLegendItem>
    {
        private ISymbolDefinitionIterator? _symbolDefinitionIterator;

        public ISymbolDefinitionIterator? __symbolDefinitionIterator
        {
            get
            {
                return this._symbolDefinitionIterator; 
            }
            set
            {
                this._symbolDefinitionIterator = value;
            }
        }

        public _MergedValueLegendDataModel(
            ILegendDataModel a,
            ILegendDataModel b) : base(a, b)
        { 
        }
    }
}
