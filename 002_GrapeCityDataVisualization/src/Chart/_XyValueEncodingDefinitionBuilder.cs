/*
 * Builds an x/y value encoding from a fields option whose field text names two comma-separated
 * fields. The field text is split with the escaped-character splitter and the label text with a
 * plain split. Position 0 in each list and in the sort list belongs to x, and position 1 belongs
 * to y. In strict mode a field count of zero or more than two raises an option error. The x field
 * becomes an x field encoding definition with the filter and its own sort, which is then combined
 * with the y field, the y sort and the same filter. Fewer than two fields, or a field that fails
 * to build, gives null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _XyValueEncodingDefinitionBuilder : IValueEncodingDefinitionBuilder {
    public static readonly _XyValueEncodingDefinitionBuilder
        _valueEncodingDefinitionBuilder = new _XyValueEncodingDefinitionBuilder();

    public IValueEncodingDefinition? _buildValueEncodingDefinition(
        IPlotDefinition plotDefinition,
        IValueEncodingOption option) {
        if (option is IFieldsValueEncodingOption) {
            var optionTyped = option as IFieldsValueEncodingOption;
            var sorts = optionTyped!.sort;
            var functions = _EscapedCharacterStringUtility._split(optionTyped.@field, ",");
            var labels = optionTyped!.label != null ? optionTyped!.label.split(",") : new List<string>();
            // For example, the field text a,b,c gives three entries and throws in strict mode;
            // outside strict mode the third entry is simply ignored.
            if (option is IOptionStrictMode optionWithStrictMode
                && optionWithStrictMode._strictMode == true
                && (functions.Count == 0
                    || functions.Count > 2)) {
                throw new OptionError(ErrorCode._vds_F5005, optionTyped!.field);
            }

            // A single field raises no error even in strict mode, but it skips this branch and the
            // method returns null.
            if (functions.Count > 1) {
                // x
                var xDataField =
                    _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(
                        ArrayExtension.get(functions, 0), plotDefinition._dataSchema,
                        labels.Count > 0 ? ArrayExtension.get(labels, 0) : null);
                if (xDataField != null) {
                    ISortDefinition? xSortDefinition = null;
                    // The x sort is used only when the sort list has a first entry, and it is tied
                    // to the x field's name.
                    if (sorts != null && sorts.Count > 0) {
                        xSortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(
                            ArrayExtension.get(sorts, 0), plotDefinition._dataSchema,
                            xDataField!._getDataField()._name);
                    }

                    // The filter is built once and shared by the x encoding and the outer
                    // definition.
                    IFilterDefinition? filterDefinition = null;
                    if (optionTyped.filter != null) {
                        filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder
                            ._buildFilterDefinition(optionTyped.filter, plotDefinition._dataSchema);
                    }

                    var xFieldEncodingDefinition = new _XFieldEncodingDefinition(
                        xDataField, optionTyped.excludeNulls, filterDefinition, xSortDefinition);
                    var yDataField =
                        _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(
                            ArrayExtension.get(functions, 1), plotDefinition._dataSchema,
                            labels.Count > 1 ? ArrayExtension.get(labels, 1) : null);
                    // If y fails to build, the x encoding already made is dropped and null is
                    // returned.
                    if (yDataField != null) {
                        ISortDefinition? ySortDefinition = null;
                        // The y sort needs a second sort entry, so a single sort entry applies to
                        // x only.
                        if (sorts != null && sorts.Count > 1) {
                            ySortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(
                                ArrayExtension.get(sorts, 1), plotDefinition._dataSchema,
                                yDataField!._getDataField()._name);
                        }

                        return new _XyValueEncodingDefinition(
                            xFieldEncodingDefinition, yDataField,
                            optionTyped.excludeNulls, filterDefinition, ySortDefinition);
                    }
                }
            }
        }

        return null;
    }
}
