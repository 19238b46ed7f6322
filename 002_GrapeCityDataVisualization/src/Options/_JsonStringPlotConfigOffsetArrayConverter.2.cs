/*
 * Parses a plot offset string made of an optional percentage and an optional pixel part separated
 * by a comma, such as "20%,5px", into a list of value options. _canConvert decides whether a JSON
 * value is accepted, and it applies the regex from the constructor only in strict mode. _fromJson
 * splits the text on the comma, parses each side on its own and clamps the percentage. The schema
 * description repeats the same shape as a string pattern.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringPlotConfigOffsetArrayConverter : _BaseJsonStringPatternConverter<List<IValueOption>>
    {
        /// <summary>
        /// The pattern names a percentage group and a pixel group, so that "%,px", "%" alone or
        /// ",px" alone can each match.
        /// </summary>
        public _JsonStringPlotConfigOffsetArrayConverter(bool strictMode)
            : base(strictMode, @"^(?<" + _ValueOptionExtension._percentageGroupName + @">" + _FormatRegex.number + "%)?" + _FormatRegex.b + @"(?:,(?<" + _ValueOptionExtension._pixelGroupName + @">" + _FormatRegex.number + @"px)?)?$")
        {
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._valueKind() == JsonValueKind.String)
            {
                var text = json._getString();
                // An empty string is always accepted, and _fromJson turns it into an empty list.
                if (_Utility._isNullOrEmptyString(text))
                {
                    return true;
                }
                else if (context._strictMode != true)
                {
                    // Outside strict mode any string passes here, so malformed text only shows up
                    // later as a null slot in the resulting list.
                    return true;
                }
                return base._canConvert(json, context);
            }
            return false;
        }
        public override List<IValueOption> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            IValueOption percentageValueOption = default, pixelValueOption = default;
            var valueOptions = new List<IValueOption>();
            var text = json._getString();
            if (_Utility._isNullOrEmptyString(text)) return valueOptions;
            var match = text.split(",");
            // Index 0 holds the percentage and index 1 the pixel part, so for "20%,5px" the parts
            // are "20%" and "5px".
            if (match.Count >= 1)
            {
                percentageValueOption = _ValueOptionExtension._parseStringPercentageValueOption(match.get(0), null);
                // Clamping applies only when parsing gave a percentage option; a null result or
                // another type is stored unchanged.
                if (percentageValueOption != null && percentageValueOption.type == ValueOptionType.Percentage)
                {
                    if (percentageValueOption.value < _Constants.MinPercentageNumber)
                    {
                        percentageValueOption.value = _Constants.MinPercentageNumber;
                    }
                    else if (percentageValueOption.value > _Constants.MaxPercentageNumber)
                    {
                        percentageValueOption.value = _Constants.MaxPercentageNumber;
                    }
                }
            }
            if (match.Count >= 2)
            {
                pixelValueOption = _ValueOptionExtension._parseStringPixelValueOption(match.get(1), null);
            }
            // Both slots are pushed even when null, so a non-empty string yields a two-item list
            // with the percentage first; "20%" alone gives [percentage, null].
            valueOptions.push(percentageValueOption);
            valueOptions.push(pixelValueOption);
            return valueOptions;
        }
        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription(@"^(?<" + _ValueOptionExtension._percentageGroupName + @">" + _FormatRegex.number + "%)?" + _FormatRegex.b + @"(,(?<" + _ValueOptionExtension._pixelGroupName + @">" + _FormatRegex.number + "px)?)?$");
        }
    }
}
