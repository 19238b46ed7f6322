/*
 * Turns a content encoding option into an aggregate field encoding definition. It splits the
 * option's field path on dots, resolves the first segment against the plot's data schema, and
 * pairs the result with the option's aggregate. Null is returned when the type check on the field
 * fails, when the path has no segments or when the schema lookup yields nothing.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateContentEncodingDefinitionBuilder : IContentEncodingDefinitionBuilder<IAggregateFieldEncodingDefinition>
    {
        /// <summary>
        /// Shared instance; the builder keeps no fields, so one instance serves every caller.
        /// </summary>
        public static readonly _AggregateContentEncodingDefinitionBuilder _contentEncodingDefinitionBuilder = new _AggregateContentEncodingDefinitionBuilder();
        public IAggregateFieldEncodingDefinition _buildContentEncodingDefinition(IPlotDefinition plotDefinition, IContentEncodingOption option)
        {
            if (Functions.TypeOf((DataValueType)option.field) == "function")
            {
                // The field goes through the escaping split utility while the label uses a plain
                // split; only the first segment of each is used below.
                var fields = _EscapedCharacterStringUtility._split(option.field, ".");
                var labels = option.label != null ? option.label.split(".") : new List<string>();

                bool? strictMode = (option as IOptionStrictMode)?._strictMode;
                // In strict mode a nested path such as "a.b" (two segments) raises an OptionError
                // instead of quietly resolving only "a".
                if (strictMode != null && strictMode == true && fields.Count > 1)
                {
                    throw new OptionError(ErrorCode.StrictModeInvalidNestedField, option.field);
                }

                if (fields.Count > 0)
                {
                    var dataFieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields.get(0), plotDefinition._dataSchema, labels.Count > 0 ? labels.get(0) : null);
                    if (dataFieldDefinition != null)
                    {
                        // A missing aggregate on the option becomes Aggregate.None.
                        return new _AggregateFieldEncodingDefinition(dataFieldDefinition, _EnumExtension._toNonNullEnum(option.aggregate, Aggregate.None));
                    }
                }
            }
            return null;
        }
    }
}
