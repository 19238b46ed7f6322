/*
 * Rewrites a plot's value encodings in place. An entry whose raw JSON has a string "field" becomes
 * a _FieldsValueEncodingOption, and one whose "field" is an object becomes a
 * _StockFieldValueEncodingOption. Any other entry with raw JSON is removed. _fromEncodingOption
 * walks the list, and _fromValueEncodingOption converts each entry, carrying over any strict mode
 * the entry has.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockValueEncodingOptionExtension
    {
        public static List<IValueEncodingOption> _fromEncodingOption(IPlotEncodingsOption plotEncodingsOption)
        {
            var valueOptions = plotEncodingsOption.values;
            // Walking from the end lets splice drop an entry without shifting indices not yet
            // visited: with three entries, removing index 2 and then index 1 leaves index 0 where
            // it was.
            for (int i = valueOptions.Count - 1; i >= 0; i -= 1)
            {
                var valueOption = valueOptions.@get(i);
                // Null entries, and entries with no raw JSON, stay in the list untouched.
                if (valueOption != null && valueOption.option() != null)
                {
                    var valueOption2 = _fromValueEncodingOption(valueOption);
                    if (valueOption2 != null)
                        valueOptions.@set(i, valueOption2);
                    else
                        valueOptions.splice(i, 1);
                }
            }
            // The incoming list object itself is returned, after being changed.
            return valueOptions;
        }

        private static IValueEncodingOption _fromValueEncodingOption(IValueEncodingOption option)
        {
            var source = option.option();
            if (source == null)
                return null;
            var jsonElement = source.Value;
            var strictMode = option is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
            if (jsonElement.ValueKind == JsonValueKind.Object && jsonElement._hasProperty("field") && jsonElement._getProperty("field").ValueKind == JsonValueKind.String)
            {
                var fieldsValueEncodingOption = new _FieldsValueEncodingOption(jsonElement, strictMode);
                // A converted option whose field comes out null counts as failed, so the caller
                // removes the entry.
                if (fieldsValueEncodingOption.field != null)
                    return fieldsValueEncodingOption;
                return null;
            }
            if (jsonElement.ValueKind == JsonValueKind.Object && jsonElement._hasProperty("field") && jsonElement._getProperty("field").ValueKind == JsonValueKind.Object)
            {
                var stockFieldValueEncodingOption = new _StockFieldValueEncodingOption(jsonElement, strictMode);
                if (stockFieldValueEncodingOption.field != null)
                    return stockFieldValueEncodingOption;
                return null;
            }
            return null;
        }

    }
}
