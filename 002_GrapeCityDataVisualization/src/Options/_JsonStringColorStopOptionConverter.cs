/*
 * Checks that a JSON string describes a color stop and turns it into an IColorStopOption.
 * _canConvert runs the base pattern check, then parses the string with the chart's color utility
 * and reports JSON_INVALID_VALUE when parsing yields null. _fromJson parses the same string again,
 * and the schema description carries a fixed string pattern.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringColorStopOptionConverter : _BaseJsonStringPatternConverter<IColorStopOption>
    {
        public _JsonStringColorStopOptionConverter(bool strictMode, string pattern = null, bool ignoreCase = false) : base(strictMode, pattern, ignoreCase)
        {
        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // The string is parsed only after the base check passes, so a value the base check
            // rejects goes no further.
            if (!base._canConvert(json, context))
            {
                return false;
            }

            var result = Chart._ColorOptionConverterUtility._toColorStopOptionFromString(json.GetString(), context);

            if (result == null)
            {
                _processError(json, context, Chart.ErrorCode.JSON_INVALID_VALUE);
                return false;
            }

            return true;
        }

        public override IColorStopOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Nothing from _canConvert is kept, so the string is parsed a second time here.
            return Chart._ColorOptionConverterUtility._toColorStopOptionFromString(json.GetString(), context);
        }

        protected override IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaStringPatternDescription("^(hsl|rgb|#|#|rgba)(.*)$");
        }
    }
}
