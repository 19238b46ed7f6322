/*
 * Builds a transaction stock value encoding from a comma-separated fields option. Entries are
 * scanned in order: the first one that resolves as a date field becomes x, and the first later
 * entry that resolves as a number field becomes the value. Both must be found, but only the number
 * field, the exclude-nulls flag and an optional filter go into the result. Option kinds other than
 * a fields option yield null.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TransactionStockValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder
    {
        public IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, IValueEncodingOption option)
        {
            if (option is IFieldsValueEncodingOption)
            {
                var valueOption = option as IFieldsValueEncodingOption;

                IDataFieldDefinition xDataFieldDefinition = null;

                IDataFieldDefinition numberDataFieldDefinition = null;

                // For "Date,Price", Date resolves as a date and is skipped by continue, and Price
                // resolves as a number. An entry that fails as a date is tried as a number in the
                // same pass, and entries after both are found are ignored.
                foreach (var dataFieldTemplate in _EscapedCharacterStringUtility._split(valueOption.field, ","))
                {
                    if (xDataFieldDefinition == null)
                    {
                        xDataFieldDefinition = _DateDataFieldDefinitionBuilder._dateDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                        if (xDataFieldDefinition != null)
                        {
                            continue;
                        }
                    }

                    if (numberDataFieldDefinition == null)
                    {
                        numberDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(dataFieldTemplate, plotDefinition._dataSchema, null);
                    }
                }

                // The x field must exist even though it is not passed to the result.
                if (numberDataFieldDefinition == null || !(numberDataFieldDefinition is INumberDataFieldDefinition) || xDataFieldDefinition==null)
                {
                    return null;
                }

                IFilterDefinition filterDefinition = null;

                if (valueOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(valueOption.filter, plotDefinition._dataSchema);
                }

                return new _TransactionStockValueEncodingDefinition(
                    numberDataFieldDefinition as INumberDataFieldDefinition,
                    valueOption.excludeNulls,
                    filterDefinition
                    );
            }

            return null;
        }

        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        public static readonly _TransactionStockValueEncodingDefinitionBuilder _valueEncodingDefinitionBuilder = new _TransactionStockValueEncodingDefinitionBuilder();
    }
}
