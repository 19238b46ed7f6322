/*
 * Builds an HLOC stock value encoding from either a comma-separated fields option or a stock-field
 * option with named x, high, low, open and close parts. In the positional form, the x field is
 * taken from the first entry the stock-x builder accepts, and number fields then fill high, low,
 * open and close in that order. The positional form needs x, high and low; the named form needs
 * only x. Missing open or close parts stay null in the result. Both forms build an optional filter
 * from the option.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XyHlocStockValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder
    {
        public IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, IValueEncodingOption option)
        {
            if (option is IFieldsValueEncodingOption)
            {
                var valueOption = option as IFieldsValueEncodingOption;

                IDataFieldDefinition xDataFieldDefinition = null;

                IDataFieldDefinition highDataFieldDefinition = null;

                IDataFieldDefinition lowDataFieldDefinition = null;

                IDataFieldDefinition openDataFieldDefinition = null;

                IDataFieldDefinition closeDataFieldDefinition = null;

                // For "Date,H,L,O,C", Date becomes x and, if it does not resolve as a number,
                // fills no numeric slot. H, L, O and C then fill high, low, open and close, and
                // any later entries are ignored.
                foreach (var dataFieldTemplate in _EscapedCharacterStringUtility._split(valueOption.field, ","))
                {
                    if (xDataFieldDefinition == null)
                    {
                        // There is no continue here, so the same entry that produced x is also
                        // offered to the numeric slots below.
                        xDataFieldDefinition = _StockXDataFieldDefinitionBuilder._stockXDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                    }

                    if (highDataFieldDefinition == null)
                    {
                        highDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                        if (highDataFieldDefinition != null)
                        {
                            // Continue keeps one entry from filling more than one numeric slot;
                            // the low, open and close steps below do the same.
                            continue;
                        }
                    }

                    if (lowDataFieldDefinition == null)
                    {
                        lowDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                        if (lowDataFieldDefinition != null)
                        {
                            continue;
                        }
                    }

                    if (openDataFieldDefinition == null)
                    {
                        openDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                        if (openDataFieldDefinition != null)
                        {
                            continue;
                        }
                    }

                    if (closeDataFieldDefinition == null)
                    {
                        // Close is the last slot, so once it is filled, later entries change
                        // nothing.
                        closeDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                    }
                }

                IFilterDefinition filterDefinition = null;

                if (valueOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(valueOption.filter, plotDefinition._dataSchema);
                }

                // Open and close may still be null here; if x, high or low is missing, control
                // falls through to the final return null.
                if (xDataFieldDefinition != null && highDataFieldDefinition != null && lowDataFieldDefinition != null)
                {
                    var xValueEncodingDefinition = new _XFieldEncodingDefinition(
                        xDataFieldDefinition,
                        valueOption.excludeNulls,
                        null,
                        null
                        );

                    return new _XyHlocStockValueEncodingDefinition(
                        xValueEncodingDefinition,
                        highDataFieldDefinition != null ? highDataFieldDefinition as INumberDataFieldDefinition : null,
                        lowDataFieldDefinition != null ? lowDataFieldDefinition as INumberDataFieldDefinition : null,
                        openDataFieldDefinition != null ? openDataFieldDefinition as INumberDataFieldDefinition : null,
                        closeDataFieldDefinition != null ? closeDataFieldDefinition as INumberDataFieldDefinition : null,
                        valueOption.excludeNulls,
                        filterDefinition
                        );
                }
            }
            else if (option is IStockFieldValueEncodingOption)
            {
                // Each named part is resolved independently against the data schema, so high, low,
                // open or close may each be null.
                var valueOption = option as IStockFieldValueEncodingOption;

                var highDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(valueOption.field.high, plotDefinition._dataSchema, null);

                var lowDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(valueOption.field.low, plotDefinition._dataSchema, null);

                var openDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(valueOption.field.open, plotDefinition._dataSchema, null);

                var xDataFieldDefinition = _StockXDataFieldDefinitionBuilder._stockXDataFieldDefinitionBuilder._buildDataFieldDefinition(valueOption.field.x, plotDefinition._dataSchema, null);

                var closeDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(valueOption.field.close, plotDefinition._dataSchema, null);

                // Only x is required in this form; a missing x leads to the final return null.
                if (xDataFieldDefinition != null)
                {
                    var xValueEncodingDefinition = new _XFieldEncodingDefinition(
                        xDataFieldDefinition,
                        valueOption.excludeNulls,
                        null,
                        null
                        );

                    IFilterDefinition filterDefinition = null;

                    if (valueOption.filter != null)
                    {
                        filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(valueOption.filter, plotDefinition._dataSchema);
                    }

                    return new _XyHlocStockValueEncodingDefinition(
                        xValueEncodingDefinition,
                        highDataFieldDefinition != null ? highDataFieldDefinition as INumberDataFieldDefinition : null,
                        lowDataFieldDefinition != null ? lowDataFieldDefinition as INumberDataFieldDefinition : null,
                        openDataFieldDefinition != null ? openDataFieldDefinition as INumberDataFieldDefinition : null,
                        closeDataFieldDefinition != null ? closeDataFieldDefinition as INumberDataFieldDefinition : null,
                        valueOption.excludeNulls,
                        filterDefinition
                        );
                }
            }

            // Reached for other option kinds and when required fields are missing.
            return null;
        }

        /// <summary>
        /// Shared stateless instance used by callers instead of constructing new builders.
        /// </summary>
        public static readonly _XyHlocStockValueEncodingDefinitionBuilder _valueEncodingDefinitionBuilder = new _XyHlocStockValueEncodingDefinitionBuilder();
    }
}
