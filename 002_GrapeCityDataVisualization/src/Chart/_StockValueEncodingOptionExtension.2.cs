/*
 * Rewrites the value encodings of a plot. Each entry that carries an option is replaced by a
 * rebuilt option, or removed when none can be built. get_valueEncodingOption picks one of two
 * option classes from tests on the raw value. It returns null when neither branch applies or the
 * built option has a null field, and _fromEncodingOption treats that null as a removal.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockValueEncodingOptionExtension
    {
        public static List<IValueEncodingOption> _fromEncodingOption(IPlotEncodingsOption plotEncodingsOption) {
            var values = plotEncodingsOption.values;
            // Walks backward so that splicing out index i does not shift entries still to be
            // visited; with three entries, dropping index 2 leaves indices 0 and 1 in place for
            // the next steps.
            for (var i = values.Count - 1; i >= 0; i--)
            {
                var valueEncodingOption = values.@get(i);
                // Null entries, and entries whose option() has no value, stay in the list
                // unchanged.
                if (valueEncodingOption == null) continue;
                if (valueEncodingOption.option().HasValue)
                {
                    var option = get_valueEncodingOption(valueEncodingOption);
                    if (option != null)
                    {
                        values.@set(i, option);
                    }
                    else
                    {
                        values.splice<IValueEncodingOption>(i, 1);
                    }
                }
            }
            return values;
        }

        private static IValueEncodingOption get_valueEncodingOption(IValueEncodingOption valueEncodingOption)
        {
            var option = valueEncodingOption.option();
            if (ac.h(option)) return null;
            var value = option.Value;
            // The strict-mode flag goes to whichever option is built, and is null when the entry
            // is not an IOptionStrictMode.
            var _strictMode = valueEncodingOption is IOptionStrictMode ? (valueEncodingOption as IOptionStrictMode)._strictMode : null;

            // Both branches share the ac.e and ac.r tests on the same key; they differ only in
            // whether the ac.p result for that key passes ac.c or ac.e, which selects
            // _FieldsValueEncodingOption or _StockFieldValueEncodingOption.
            if (ac.e(value) && ac.r(value, dt.j("╚", 61577)) && ac.c(ac.p(value, dt.j("╚", 61577))))
            {
                var stockFieldValueEncodingOption = new _FieldsValueEncodingOption(value, _strictMode);
                if (stockFieldValueEncodingOption.field != null)
                    return stockFieldValueEncodingOption;
                return null;
            }

            if (ac.e(value) && ac.r(value, dt.j("╚", 61577)) && ac.e(ac.p(value, dt.j("╚", 61577))))
            {
                var stockFieldValueEncodingOption = new _StockFieldValueEncodingOption(value, _strictMode);
                if (stockFieldValueEncodingOption.field != null)
                    return stockFieldValueEncodingOption;
                return null;
            }
            return null;
        }
    }
}
