/*
 * Turns a range-field value encoding option into a number range value encoding definition. The
 * lower and upper field names from the option are each built into a number data field definition
 * against the plot's data schema by the shared number field builder, and each may carry a label.
 * The result is made only when both bounds are number field definitions; it then also takes an
 * optional filter, the option's aggregate and its excludeNulls flag. Other option types, or a
 * bound that is missing or not numeric, give null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _NumberRangeValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder {
    public static readonly _NumberRangeValueEncodingDefinitionBuilder
        _valueEncodingDefinitionBuilder = new _NumberRangeValueEncodingDefinitionBuilder();

    public IValueEncodingDefinition _buildValueEncodingDefinition(
        IPlotDefinition plotDefinition,
        IValueEncodingOption option) {
        if (option is IRangeFieldValueEncodingOption) {
            var rangeValueEncodingOption = option as IRangeFieldValueEncodingOption;
            // An absent label object leaves this list empty and both bounds unlabelled; when
            // present, position 0 belongs to the lower bound and position 1 to the upper.
            var labels = rangeValueEncodingOption!.label == null
                ? new List<string>()
                : new List<string> { rangeValueEncodingOption.label.lower, rangeValueEncodingOption.label.upper };
            // Without a lower field name the definition stays null and the method ends by
            // returning null.
            var lowerFieldDefinition = rangeValueEncodingOption!.field!.lower != null
                ? _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(
                    rangeValueEncodingOption.field.lower, plotDefinition._dataSchema,
                    labels.Count > 0 ? ArrayExtension.get(labels, 0) : null)
                : null;
            var upperFieldDefinition = rangeValueEncodingOption.field!.upper != null
                ? _NumberDataFieldDefinitionBuilder._numberDataFieldDefinitionBuilder._buildDataFieldDefinition(
                    rangeValueEncodingOption.field.upper, plotDefinition._dataSchema,
                    labels.Count > 1 ? ArrayExtension.get(labels, 1) : null)
                : null;
            // A range needs both ends; for example, an upper field alone does not give a half-open
            // range but null.
            if (lowerFieldDefinition != null && lowerFieldDefinition is INumberDataFieldDefinition
                && upperFieldDefinition != null && upperFieldDefinition is INumberDataFieldDefinition) {
                var lowerDataField = lowerFieldDefinition as INumberDataFieldDefinition;
                IFilterDefinition? filterDefinition = null;
                // Built only when the option has a filter, using the same data schema as the
                // bounds.
                if (rangeValueEncodingOption.filter != null) {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(
                        rangeValueEncodingOption.filter,
                        plotDefinition._dataSchema);
                }
                var upperDatField = upperFieldDefinition as INumberDataFieldDefinition;
                return new _NumberRangeValueEncodingDefinition(
                    lowerDataField!,
                    upperDatField!,
                    rangeValueEncodingOption.aggregate, rangeValueEncodingOption.excludeNulls, filterDefinition);
            }
        }
        // The result for non-range options and for ranges whose bounds could not both be built as
        // numbers.
        return null;
    }
}
