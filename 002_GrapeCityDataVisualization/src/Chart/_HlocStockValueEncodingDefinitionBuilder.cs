/*
 * Turns a stock value encoding option into a definition holding high, low, open and close number
 * fields, plus the option's excludeNulls flag and an optional filter, all resolved against the
 * plot's data schema. Two option shapes are accepted. One is a single comma-separated field string
 * whose entries fill the four slots in order. The other is an object naming each of the four
 * fields. Any other option yields null. A shared instance is exposed through the static field.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocStockValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder
    {
        static public readonly _HlocStockValueEncodingDefinitionBuilder _valueEncodingDefinitionBuilder = new _HlocStockValueEncodingDefinitionBuilder();

        public IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, IValueEncodingOption option)
        {
            if (option is IFieldsValueEncodingOption)
            {
                var fieldsValueEncodingOption = option as IFieldsValueEncodingOption;
                IDataFieldDefinition highDataFieldDefinition = null, lowDataFieldDefinition = null, openDataFieldDefinition = null, closeDataFieldDefinition = null;

                // The field string is split with the escaped-character splitter, so entries keep
                // their written order; "H,L,O,C" gives four entries that land in high, low, open
                // and close.
                var fields = _EscapedCharacterStringUtility._split(fieldsValueEncodingOption.field, ",");
                // Each entry goes to the first still-empty slot. If building returns null, that
                // slot stays empty and the same entry is tried for the next empty slot. Close has
                // no continue, so entries beyond the fourth filled slot are ignored.
                foreach (var item in fields)
                {
                    if (highDataFieldDefinition == null)
                    {
                        highDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(item, plotDefinition._dataSchema, null);
                        if (highDataFieldDefinition != null)
                            continue;
                    }
                    if (lowDataFieldDefinition == null) 
                    {
                        lowDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(item, plotDefinition._dataSchema, null);
                        if (lowDataFieldDefinition != null)
                            continue;
                    }
                    if (openDataFieldDefinition == null)
                    {
                        openDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(item, plotDefinition._dataSchema, null);
                        if (openDataFieldDefinition != null)
                            continue;
                    }
                    if (closeDataFieldDefinition == null)
                    {
                        closeDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(item, plotDefinition._dataSchema, null);
                    }
                }
                IFilterDefinition filterDefinition = null;
                // A filter is built only when the option supplies one; otherwise the definition
                // carries null.
                if (fieldsValueEncodingOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldsValueEncodingOption.filter, plotDefinition._dataSchema);
                }
                // Only high and low are required, so "H,L" leaves open and close null. If either
                // of them is missing, control falls through to the final return null.
                if (highDataFieldDefinition != null && lowDataFieldDefinition != null)
                {
                    // The as casts turn any built definition that is not an
                    // INumberDataFieldDefinition into null.
                    return new _HlocStockValueEncodingDefinition(
                    highDataFieldDefinition as INumberDataFieldDefinition,
                    lowDataFieldDefinition as INumberDataFieldDefinition,
                    openDataFieldDefinition as INumberDataFieldDefinition,
                    closeDataFieldDefinition as INumberDataFieldDefinition,
                    fieldsValueEncodingOption.excludeNulls,
                    filterDefinition);
                }
            }
            else if (option is IStockFieldValueEncodingOption)
            {
                IFilterDefinition filterDefinition = null;
                IDataFieldDefinition highDataFieldDefinition = null, lowDataFieldDefinition = null, openDataFieldDefinition = null, closeDataFieldDefinition = null;
                var fieldValueEncodingOption = option as IStockFieldValueEncodingOption;
                // Each named field is built on its own, and the definition is returned even when
                // some of them fail to build, unlike the comma-separated form.
                highDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(fieldValueEncodingOption.field.high, plotDefinition._dataSchema, null);
                lowDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(fieldValueEncodingOption.field.low, plotDefinition._dataSchema, null);
                openDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(fieldValueEncodingOption.field.open, plotDefinition._dataSchema, null);
                closeDataFieldDefinition = _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(fieldValueEncodingOption.field.close, plotDefinition._dataSchema, null);

                if (fieldValueEncodingOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(fieldValueEncodingOption.filter, plotDefinition._dataSchema);
                }
                return new _HlocStockValueEncodingDefinition(
                 highDataFieldDefinition as INumberDataFieldDefinition,
                 lowDataFieldDefinition as INumberDataFieldDefinition,
                 openDataFieldDefinition as INumberDataFieldDefinition,
                 closeDataFieldDefinition as INumberDataFieldDefinition,

                 fieldValueEncodingOption.excludeNulls,
                 filterDefinition);
            }
            return null;
        }
    }
}
