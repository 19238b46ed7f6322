/*
 * Turns a range-field value encoding option into a date range value encoding definition. The
 * option's lower and upper field names are each built into a date data field definition against
 * the plot's data schema, using the shared date field builder and an optional label per bound.
 * Only when both bounds come back as date field definitions is an optional filter built and the
 * result created with the option's aggregate and excludeNulls setting. Any other option type, or a
 * missing or non-date bound, gives null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _DateRangeValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder {
    public static readonly _DateRangeValueEncodingDefinitionBuilder
        _valueEncodingDefinitionBuilder = new _DateRangeValueEncodingDefinitionBuilder();

    public IValueEncodingDefinition _buildValueEncodingDefinition(
        IPlotDefinition plotDefinition,
        IValueEncodingOption? option) {
        if (option is IRangeFieldValueEncodingOption) {
            var rangeValueEncodingOption = option as IRangeFieldValueEncodingOption;
            // With no label object the list is empty, so both bounds get a null label; otherwise
            // entry 0 labels the lower bound and entry 1 the upper.
            var labels = rangeValueEncodingOption.label == null
                ? new List<string>()
                : new List<string> { rangeValueEncodingOption.label.lower, rangeValueEncodingOption.label.upper };
            // A bound with no field name stays null, which makes the type check below fail and the
            // method return null.
            var lowerFieldDefinition = rangeValueEncodingOption!.field!.lower != null
                ? _DateDataFieldDefinitionBuilder._dateDataFieldDefinitionBuilder._buildDataFieldDefinition(
                    rangeValueEncodingOption.field.lower, plotDefinition._dataSchema,
                    labels.Count > 0 ? ArrayExtension.get(labels, 0) : null)
                : null;
            var upperFieldDefinition = rangeValueEncodingOption.field!.upper != null
                ? _DateDataFieldDefinitionBuilder._dateDataFieldDefinitionBuilder._buildDataFieldDefinition(
                    rangeValueEncodingOption.field.upper, plotDefinition._dataSchema,
                    labels.Count > 1 ? ArrayExtension.get(labels, 1) : null)
                : null;
            // Both bounds are required; for example, a lower field with no upper field gives null
            // rather than an open-ended range.
            if (lowerFieldDefinition != null && lowerFieldDefinition is IDateDataFieldDefinition
                && upperFieldDefinition != null && upperFieldDefinition is IDateDataFieldDefinition) {
                var lowerDataField = lowerFieldDefinition as IDateDataFieldDefinition;
                IFilterDefinition? filterDefinition = null;
                // The filter is optional and is built against the same schema as the fields.
                if (rangeValueEncodingOption.filter != null) {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(
                        rangeValueEncodingOption.filter,
                        plotDefinition._dataSchema);
                }
                var upperDatField = upperFieldDefinition as IDateDataFieldDefinition;
                return new _DateRangeValueEncodingDefinition(
                    lowerDataField!,
                    upperDatField!,
                    rangeValueEncodingOption.aggregate, rangeValueEncodingOption.excludeNulls, filterDefinition);
            }
        }
        // Reached for options that are not range-field options and for ranges whose bounds could
        // not both be built as dates.
        return null;
    }
}
