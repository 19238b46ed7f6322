/*
 * Builds the Sankey category encoding, a to/from pair of data fields, from a comma-separated field
 * option. Strict mode, read from an optional interface, demands exactly two names and throws
 * otherwise. Lenient mode takes the first two of two or more. Both modes return null when either
 * field fails to resolve against the schema, and the filter is built first so both share it.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyCategoryEncodingDefinitionBuilder : ICategoryEncodingDefinitionBuilder<ISankeyCategoryEncodingDefinition>
    {
        public ISankeyCategoryEncodingDefinition _buildCategoryEncodingDefinition(IPlotDefinition plotDefinition, ICategoryEncodingOption option)
        {
            // A null or empty field returns null before strict mode is consulted, so even strict
            // options never throw for it.
            if (option.field == null || option.field.Length == 0)
            {
                return null;
            }

            List<string> fields = _EscapedCharacterStringUtility._split(option.field, ",");
            var strictMode = this._getStrictMode(option);

            IFilterDefinition filter = null;
            if (option.filter != null)
            {
                filter = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(option.filter, plotDefinition._dataSchema);
            }

            // In strict mode "a,b,c" or "a" throws OptionError carrying the raw field text, while
            // "a,b" proceeds.
            if (strictMode)
            {
                if (fields.Count == 2)
                {
                    // The first name becomes the to field and the second the from field.
                    var toDataField = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields.@get(0), plotDefinition._dataSchema, null);
                    var fromDataField = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields.@get(1), plotDefinition._dataSchema, null);
                    if (toDataField != null && fromDataField != null)
                    {
                        return new _SankeyCategoryEncodingDefinition(toDataField, fromDataField, option.excludeNulls, filter);
                    }
                    // Two names that fail to resolve give null rather than an error, even in
                    // strict mode.
                    return null;
                }
                throw new OptionError(ErrorCode.fields_requires_two_fields, new object[] { option.field });
            }

            // Lenient mode ignores names beyond the second, so "a,b,c" uses a and b, and a single
            // name returns null.
            if (fields.Count > 1)
            {
                // Null entries from the split are skipped before resolution.
                var toDataField = fields.@get(0) == null ? null : _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields.@get(0), plotDefinition._dataSchema, null);
                var fromDataField = fields.@get(1) == null ? null : _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(fields.@get(1), plotDefinition._dataSchema, null);
                if (toDataField != null)
                {
                    if (fromDataField != null)
                    {
                        return new _SankeyCategoryEncodingDefinition(toDataField, fromDataField, option.excludeNulls, filter);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Strict mode is false unless the option implements IOptionStrictMode and its nullable
        /// `_strictMode` holds a value.
        /// </summary>
        private bool _getStrictMode(ICategoryEncodingOption option)
        {
            bool strict_mode = false;
            var _op = option as IOptionStrictMode;
            if(_op!=null)
            {
                var _strictMode = _op._strictMode;
                if(_strictMode!=null)
                {
                    strict_mode = _strictMode.Value;
                }
            }

            return strict_mode;
        }

        /// <summary>
        /// One shared, stateless instance serves all callers.
        /// </summary>
        public static readonly _SankeyCategoryEncodingDefinitionBuilder _categoryEncodingDefinitionBuilder = new _SankeyCategoryEncodingDefinitionBuilder();
    }
}
