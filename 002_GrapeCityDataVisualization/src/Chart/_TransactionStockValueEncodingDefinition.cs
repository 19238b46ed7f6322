/*
 * A value encoding for transaction stock data backed by a single numeric field definition. The
 * null-exclusion and filter settings go to the base, and the identifier and label come from that
 * field.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _TransactionStockValueEncodingDefinition : _BaseValueEncodingDefinition, ITransactionStockValueEncodingDefinition
    {
        public _TransactionStockValueEncodingDefinition(IGenericDataFieldDefinition<INumberDataField> transactionFieldDefinition, bool excludeNulls, IFilterDefinition filterDefinition) : base(excludeNulls, filterDefinition, null) 
        {
            this._transactionDataFieldDefinition = transactionFieldDefinition;
        }
        public IGenericDataFieldDefinition<INumberDataField> _transactionDataFieldDefinition { get; private set; }
        public override string _getIdentifier()
        {
            // The identifier is the field's encoding name, so definitions on the same data field
            // report the same identifier.
            return _transactionDataFieldDefinition._getDataField()._getEncodingName();
        }

        public override string _getLabel()
        {
            return _transactionDataFieldDefinition._label;
        }
    }
}
