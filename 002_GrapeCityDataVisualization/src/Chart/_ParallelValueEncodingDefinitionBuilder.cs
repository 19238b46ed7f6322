/*
 * Turns a fields-style value option into a parallel value encoding. It splits the comma-separated
 * field and label lists, pairs them by position and resolves each field against the plot's data
 * schema. An optional filter is attached. At least two fields must resolve; otherwise, or for any
 * other option kind, it returns null.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder
    {
        public IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, IValueEncodingOption option)
        {
            List<string> _fields = null;
            string _label = null;
            if (option as IFieldsValueEncodingOption != null)
            {
                var parallelOption = option as IFieldsValueEncodingOption;
                // Fields are split on commas through `_EscapedCharacterStringUtility`, so "a,b,c"
                // gives three names.
                _fields = _EscapedCharacterStringUtility._split(parallelOption.field, ",");
                _label = parallelOption.label;

                var labels = _label == null ? new List<string>() : _EscapedCharacterStringUtility._split(_label, ",");

                var dataFieldDefinitions = new List<IDataFieldDefinition>();
                for (int i = 0; i < _fields.Count; i++)
                {
                    // Labels are paired by index, and any field without one gets null: fields
                    // "a,b,c" with labels "A,B" leave c unlabelled.
                    var label = i < labels.Count ? labels.@get(i) : null;
                    var dataFieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(_fields.@get(i), plotDefinition._dataSchema, label);
                    // A field the schema cannot resolve is dropped without error, which shifts
                    // later fields down but keeps their already chosen labels.
                    if (dataFieldDefinition != null)
                    {
                        dataFieldDefinitions.push(dataFieldDefinition);
                    }
                }

                IFilterDefinition filterDefinition = null;
                if (parallelOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(parallelOption.filter, plotDefinition._dataSchema);
                }

                // Two resolved fields are the minimum; "a,unknown" leaves one and returns null.
                if (dataFieldDefinitions.Count > 1)
                {
                    // The unsplit label string is stored, not the list.
                    return new _ParallelValueEncodingDefinition(dataFieldDefinitions, parallelOption.excludeNulls, filterDefinition, _label);
                }
            }
            return null;
        }

        public static readonly _ParallelValueEncodingDefinitionBuilder _valueEncodingDefinitionBuilder = new _ParallelValueEncodingDefinitionBuilder();

    }
}
