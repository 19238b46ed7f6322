/*
 * Adds the keyword "auto" to the pixel/percentage value converter. _canConvert and _fromJson test
 * for the exact string "auto" first and pass every other string to the base. The schema is an
 * anyOf of the base pattern and a one-value enum holding "auto". By default the constructor passes
 * 0 and 1 as the minimum and maximum percentage, with leftClose true and rightClose false, on to
 * the base.
 */
using System.Collections.Generic;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Options
{
    // Converts
    // '3px',  -> { type: 'pixel' value: 3 }
    // '3%' -> { type: 'percentage' value: 0.03 }
    // 'auto' -> { type: 'auto', value: 0 }
    public class _JsonStringWithAutoPixelPercentageValueOptionConverter : _JsonStringPixelPercentageValueOptionConverter
    {
        public _JsonStringWithAutoPixelPercentageValueOptionConverter(bool strictMode, bool acceptEmptyString = true, double? minPercentage = 0d, double? maxPercentage = 1d, bool leftClose = true, bool rightClose = false) : base(strictMode, acceptEmptyString, minPercentage, maxPercentage, leftClose, rightClose)
        {
        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._valueKind() == JsonValueKind.String)
            {
                // The comparison is exact and case-sensitive, so "Auto" or " auto" go to the base
                // check and are not taken as auto.
                if (json._getString() == "auto")
                {
                    return true;
                }
                return base._canConvert(json, context);
            }
            // Non-string JSON is rejected without asking the base.
            return false;
        }
        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json._getString() == "auto")
            {
                var valueOption = new _ValueOption(null, context._strictMode);
                // The source JSON is kept on the option, while its type and value are set
                // explicitly below.
                valueOption._setOption(json);
                valueOption.type = ValueOptionType.Auto;
                valueOption.value = 0;
                return valueOption;
            }
            // Any other string is parsed by the base as a pixel or percentage value.
            return base._fromJson(json, context);
        }
        public override IJsonSchemaDescription _getJsonSchemaDescription()
        {
            List<IJsonSchemaDescription> descriptions = new List<IJsonSchemaDescription>();
            // Combining both descriptions with anyOf makes the schema accept a pixel/percentage
            // string or the literal "auto".
            descriptions.push(base._createJsonSchemaDescription());
            descriptions.push(new _JsonSchemaStringEnumDescription(new List<string> { "auto" }));
            return new _JsonSchemaAnyOfDescription(descriptions);
        }
    }
}
