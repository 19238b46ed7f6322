/*
 * Turns a JSON string into a list of merge-legend-type options, where the string is split into
 * entries and each entry is split into two trimmed parts: a plot name and a legend type name. In
 * strict mode, _canConvert rejects the string with InvalidValue when any entry does not split into
 * exactly two parts; otherwise it defers to the base pattern check. _fromJson builds one option
 * per entry through _fromString and silently drops entries it cannot parse.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringMergeLegendTypeOptionArrayConverter : _BaseJsonStringPatternConverter<List<IMergeLegendTypeOption>>
    {
        public _JsonStringMergeLegendTypeOptionArrayConverter(bool strictMode) 
            : base(strictMode, "", false){
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._isString())
            {
                // With strict mode unset or false, any string is accepted without checking its
                // entries.
                if (context._strictMode == null || context._strictMode == false)
                {
                    return true;
                }

                foreach (var item in json._stringValue().split(""))
                {
                    if (item.split("").Count != 2)
                    {
                        _processError(json, context, ErrorCode.InvalidValue);
                        return false;
                    }
                }
            }

            // Reached by non-string JSON and by strict-mode strings whose entries all split into
            // two parts.
            return base._canConvert(json, context);
        }

        public override List<IMergeLegendTypeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var options = new List<IMergeLegendTypeOption>();
            foreach (var item in json._stringValue().split(""))
            {
                var option = _fromString(item, context);
                // _fromString returns null for entries with the wrong part count or an unknown
                // legend type, so the result can be shorter than the entry count, or empty.
                if (option != null)
                {
                    options.push(option);
                }
            }

            return options;
        }

        public static IMergeLegendTypeOption _fromString(string str, IJsonDeserializerContext context)
        {
            var options = str.split("").map(a => a.trim());
            if (options.Count != 2)
            {
                return null;
            }

            // The second part must name a LegendType value; otherwise the result has no value and
            // the entry is dropped.
            var type = options.get(1)._toEnumValueOrNull(typeof(LegendType));
            if (!type.HasValue)
            {
                return null;
            }
            return new _MergeLegendTypeOption(null, context._strictMode)
            {
                plotName = options.get(0),
                type = _EnumExtension._enumValueToEnum<LegendType>(type.Value, typeof(LegendType))
            };
        }

    }
}
