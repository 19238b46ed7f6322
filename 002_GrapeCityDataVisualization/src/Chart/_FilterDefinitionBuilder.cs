/*
 * Turns filter encoding options into filter definitions built against a data schema.
 * _buildFilterDefinition handles the top level. A conditions option becomes a definition whose
 * conditions are built one by one, and a lone field-value option becomes a single-condition "and"
 * definition. _buildFilterCondition recurses through nested conditions options, producing grouped
 * conditions, and resolves field-value options against the schema. Parts that cannot be built
 * yield null and are dropped, so a null result means no usable filter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _FilterDefinitionBuilder
    {
        public static readonly _FilterDefinitionBuilder _defaultFilterDefinitionBuilder = new _FilterDefinitionBuilder();
        public IFilterDefinition _buildFilterDefinition(IFilterEncodingOption filterOption, IDataSchema dataSchema)
        {
            // A null or non-conditions option gives null here, which sends control to the
            // field-value branch or the final null.
            var conditionsOption = (filterOption is IFilterConditionsEncodingOption) ? (IFilterConditionsEncodingOption)filterOption : null;
            var optionconditions = (conditionsOption != null) ? conditionsOption.conditions : null;
            // A conditions option with a null or empty list returns null, because the else branch
            // only runs when conditionsOption is null.
            if ((optionconditions != null) && (optionconditions.Count > 0))
            {
                List<IFilterCondition> conditions = new List<IFilterCondition>();
                foreach (IFilterEncodingOption option in optionconditions)
                {
                    var condition = _buildFilterCondition(option, dataSchema);
                    if (condition != null)
                    {
                        conditions.push(condition);
                    }
                }
                // If every sub-condition was dropped, no definition is produced rather than an
                // empty one.
                if (conditions.Count > 0)
                {
                    // The top-level definition carries no name, and its operator is taken from the
                    // option's operate.
                    return new _FilterDefinition(null, conditionsOption.operate, conditions);
                }
            }
            else if (conditionsOption == null && filterOption is IFieldValueFilterEncodingOption)
            {
                var fieldValueFilterEncodingOption = filterOption as IFieldValueFilterEncodingOption;
                // The field-value option goes through the same condition builder, so the same
                // schema and operator checks decide whether any filter results.
                var condition = _buildFilterCondition(fieldValueFilterEncodingOption, dataSchema);
                if (condition != null)
                {
                    return new _FilterDefinition(null, "and", new List<IFilterCondition> { condition });
                }
            }
            return null;
        }
        private IFilterCondition _buildFilterCondition(IFilterEncodingOption option, IDataSchema dataSchema)
        {
            // Same dispatch as the top level, but a nested conditions option becomes a
            // _FilterConditions group rather than a definition, so groups can nest to any depth.
            var conditionsOption = (option is IFilterConditionsEncodingOption) ? (IFilterConditionsEncodingOption)option : null;
            var optionconditions = (conditionsOption != null) ? conditionsOption.conditions : null;
            if ((optionconditions != null) && (optionconditions.Count > 0))
            {
                List<IFilterCondition> conditions = new List<IFilterCondition>();
                foreach (var subOption in optionconditions)
                {
                    var condition = _buildFilterCondition(subOption, dataSchema);
                    if (condition != null)
                    {
                        conditions.push(condition);
                    }
                }
                // A group whose children were all dropped is itself dropped, and the parent then
                // skips it.
                if (conditions.Count > 0)
                {
                    return new _FilterConditions(conditionsOption.operate, conditions);
                }
            }
            else if (conditionsOption == null && option is IFieldValueFilterEncodingOption)
            {
                var fieldValueFilterEncodingOption = (option is IFieldValueFilterEncodingOption) ? (IFieldValueFilterEncodingOption)option : null;
                // A field-value option becomes a condition only if it names a field, that field
                // exists in the schema, and its operator has a registered default filter function.
                // Any failed check drops it.
                if (fieldValueFilterEncodingOption.field == null)
                {
                    return null;
                }
                var field = dataSchema._getDataField(fieldValueFilterEncodingOption.field);
                if (field == null)
                {
                    return null;
                }
                if (_ItemsFilterFunctions._getDefaultFilterFunctions()._getFilterFunction(fieldValueFilterEncodingOption.operate) == null)
                {
                    return null;
                }
                // The ignoreCase setting travels with the condition inside its filter config.
                var filterConfig = new _FilterConfig(fieldValueFilterEncodingOption.ignoreCase);
                return new _FieldFilterCondition(field, fieldValueFilterEncodingOption.operate, fieldValueFilterEncodingOption.value, filterConfig);
            }
            return null;
        }
    }
}
