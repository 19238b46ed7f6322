/*
 * Turns a comma-separated JSON string into a list of merge-legend-type options, where each part
 * should hold exactly two underscore-separated pieces: a plot name and a LegendType name.
 * _canConvert checks the piece count only in strict mode, and otherwise accepts any string or
 * defers to the base converter. _fromJson splits the string the same way and hands each part to
 * _fromString. Parts that give null are dropped without error, so malformed parts in non-strict
 * input just shorten the list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringMergeLegendTypeOptionArrayConverter : _BaseJsonStringPatternConverter<List<IMergeLegendTypeOption>>
    {
        public _JsonStringMergeLegendTypeOptionArrayConverter(bool strictMode) : base(strictMode, "<merge-legend-type-pattern>", false)//JsonStringMergeLegendTypeOptionArrayPattern 
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.String)
            {
                // A null strict mode counts as non-strict, so any string is accepted with no
                // per-part check.
                if (context._strictMode == null || context._strictMode == false)
                {
                    return true;
                }
                var parts = _JsonElementExtension._getString(json)!.split(",");
                foreach (var part in parts)
                {
                    if (part.split("_")!.Count != 2)
                    {
                        // One bad part rejects the whole string. For example, "a_b,c" fails
                        // because "c" has one piece.
                        this._processError(json, context, ErrorCode.OptionInvalidValueError);
                        return false;
                    }
                }
            }
            // Non-string values and strict strings that pass the part check both go on to the base
            // converter's check.
            return base._canConvert(json, context);
        }

        public override List<IMergeLegendTypeOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            List<IMergeLegendTypeOption> options = new List<IMergeLegendTypeOption>();
            var parts = _JsonElementExtension._getString(json)!.split(",");
            foreach (var part in parts)
            {
                IMergeLegendTypeOption? option = _fromString(part, context);
                if (option != null)
                { 
                    options.push(option);
                }
            }
            return options;
        }

        public static IMergeLegendTypeOption? _fromString(string str, IJsonDeserializerContext context)
        {
            // Pieces are trimmed after the split, so "p1 _ T" gives "p1" and "T". "a_b_c" gives
            // three pieces and returns null.
            var values = str.split("_").map(item => item.trim());
            if (values.Count != 2)
            {
                return null;
            }

            // A type name that is not a LegendType name gives null here, and the part is skipped
            // rather than reported.
            var intValue = _EnumExtension._toEnumValueOrNull(values.get(1), typeof(LegendType));
            if (intValue.HasValue == false)
            {
                return null;
            }
            return new _MergeLegendTypeOption(null, context._strictMode)
            {
                plotName = values.get(0),
                type = _EnumExtension._enumValueToEnum<LegendType>(intValue.Value, typeof(LegendType))
            };
        }
    }
}
