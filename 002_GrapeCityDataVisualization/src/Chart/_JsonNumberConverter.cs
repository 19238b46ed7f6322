/*
 * Reads a JSON number as a double. Acceptance comes from the base number converter, and this class
 * adds a TextIsNotNumber report when a value is rejected.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonNumberConverter : _BaseJsonNumberConverter<double>
    {
        public _JsonNumberConverter(bool strictMode)
            : base(strictMode)
        {

        }
        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            bool canConvert = base._canConvert(json, context);
            if (!canConvert)
            {
                // Rejected nulls are not reported, so only a present but non-numeric value
                // produces the error.
                if (!json._isNull())
                {
                    _processError(json, context, ErrorCode.TextIsNotNumber);
                }
            }

            return canConvert;
        }

        public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            return json._getNumber();
        }
    }
}
