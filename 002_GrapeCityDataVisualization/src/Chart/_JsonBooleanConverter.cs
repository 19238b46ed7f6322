/*
 * Converts a JSON element to a bool. The base converter decides whether the element is accepted. A
 * rejected element that is not JSON null is reported as an unexpected value, while a rejected null
 * is declined silently.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonBooleanConverter
        : _BaseJsonBooleanConverter<bool>
    {
        public _JsonBooleanConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            var canConvert = base._canConvert(json, context);
            if (!canConvert)
            {
                if (!json._isNull())
                {
                    this._processError(json, context, ErrorCode.UnexpectedValue);
                }
            }
            return canConvert;
        }

        public override bool _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // There is no type check here; the boolean is read as is, so this should only run on
            // an element that _canConvert accepted.
            return json._getBoolean();
        }
    }
}
