/*
 * Builds the value dimension for a stock chart from its encoding definition, always on a linear
 * scale. An HLOC encoding contributes its high, low, open and close fields, and a transaction
 * encoding contributes its one transaction field. A null encoding, or one of any other kind,
 * yields null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {

    public partial class _StockDimensionBuilder {
        public IDimension build(IEncodingDefinition encodingDefinition, IAxisOption axisOption) {
            if (encodingDefinition == null) {
                return null;
            }

            if (encodingDefinition is IHlocStockValueEncodingDefinition) {
                var hlocStockValue = encodingDefinition as IHlocStockValueEncodingDefinition;
                // Fields are added in the order high, low, open, close, and that order reaches the
                // dimension definition.
                var fieldDefinitions = new List<IGenericDataFieldDefinition<INumberDataField>>();
                fieldDefinitions.Add(hlocStockValue._highFieldDefinition);
                fieldDefinitions.Add(hlocStockValue._lowFieldDefinition);
                fieldDefinitions.Add(hlocStockValue._openFieldDefinition);
                fieldDefinitions.Add(hlocStockValue._closeFieldDefinition);

                // Unset fields are dropped, so an encoding with only high and low bound gives a
                // two-field definition.
                var dataFieldDefinitions = fieldDefinitions.filter(item => item != null);
                return new _Dimension(new _DimensionDefinition(encodingDefinition, dataFieldDefinitions.asArray<IDataFieldDefinition>(), ValueScaleType.Linear), hlocStockValue._getLabel());
            }
            if (encodingDefinition is ITransactionStockValueEncodingDefinition) {
                var transactionStockValue = encodingDefinition as ITransactionStockValueEncodingDefinition;
                // A transaction encoding maps to exactly one data field.
                return new _Dimension(new _DimensionDefinition(encodingDefinition, new List<IDataFieldDefinition>() { transactionStockValue._transactionDataFieldDefinition }, ValueScaleType.Linear), transactionStockValue._getLabel());
            }
            return null;
        }
    }
}
