/*
 * An HLOC stock value encoding that also carries an x-field definition. The four price fields,
 * null exclusion and filter go to the base class, while the x field is stored here. Through
 * IXyStyleValueEncodingDefinition, consumers can read the x field alongside the prices.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyHlocStockValueEncodingDefinition : _HlocStockValueEncodingDefinition, IXyStyleValueEncodingDefinition
    {
        public _XyHlocStockValueEncodingDefinition(IXFieldEncodingDefinition xFieldDefinition,
            IGenericDataFieldDefinition<INumberDataField> highField,
            IGenericDataFieldDefinition<INumberDataField> lowField,
            IGenericDataFieldDefinition<INumberDataField> openField,
            IGenericDataFieldDefinition<INumberDataField> closeField, 
            bool excludeNulls,
            IFilterDefinition filterDefinition) : base(highField, lowField, openField, closeField, excludeNulls, filterDefinition)
        {
            _xFieldDefinition = xFieldDefinition;
        }

        /// <summary>
        /// Set only in the constructor. Because the field is readonly, every call to the getter
        /// returns that same definition, null included.
        /// </summary>
        private readonly IXFieldEncodingDefinition _xFieldDefinition;

        public IXFieldEncodingDefinition _getXFieldEncodingDefinition() 
        {
            return this._xFieldDefinition;
        }
    }
}
