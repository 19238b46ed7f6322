/*
 * Builds the value dimension for a stock plot from its encoding definition. For a
 * high/low/open/close encoding it uses whichever of the four number fields are set. For a
 * transaction encoding it uses the single transaction field. Both cases get a linear scale, the
 * plot's name and the encoding's label. Any other or missing encoding yields no dimension.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _StockDimensionBuilder
    {
        public IDimension build(IEncodingDefinition encodingDefinition,
            Options.IAxisOption axisOption,
            IPlotDefinition plotDefinition)
        {
            // A missing encoding gives null rather than an exception, so callers must handle a
            // null dimension.
            if (encodingDefinition == null)
            {
                return null;
            }
            if (encodingDefinition is IHlocStockValueEncodingDefinition hlocStockValueEncoding)
            {
                var fieldDefinitions = new List<IGenericDataFieldDefinition<INumberDataField>>
                {
                    hlocStockValueEncoding._highFieldDefinition,
                    hlocStockValueEncoding._lowFieldDefinition,
                    hlocStockValueEncoding._openFieldDefinition,
                    hlocStockValueEncoding._closeFieldDefinition
                };
                // Unset fields are dropped and the rest stay in high, low, open, close order. For
                // example, an encoding with only high and low set produces a two-field dimension.
                var usedFieldDefinitions = fieldDefinitions.filter(a => a != null);
                return new _Dimension(new _DimensionDefinition(encodingDefinition,
                    usedFieldDefinitions.asArray<IDataFieldDefinition>(),
                Options.ValueScaleType.Linear,
                plotDefinition._getName()),
                    hlocStockValueEncoding._getLabel());
            }
            if (encodingDefinition is ITransactionStockValueEncodingDefinition transtractionStockValueEncoding)
            {
                return new _Dimension(new _DimensionDefinition(encodingDefinition,
                   new List<IDataFieldDefinition> { transtractionStockValueEncoding._transactionDataFieldDefinition },
                   Options.ValueScaleType.Linear,
                   plotDefinition._getName()),
                   transtractionStockValueEncoding._getLabel());
            }
            // Encodings that are neither stock kind fall through to null.
            return null;
        }
    }
}
