/*
 * Deserializes a JSON number into an int only when the number holds a whole value. The shared
 * number converter's base check runs first, and the type describes itself to the schema as an
 * integer.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonIntegerConverter : _BaseJsonNumberConverter<int>
    {
        public _JsonIntegerConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            // Null returns false here with no error reported, unlike a fractional number.
            if (json._isNull())
            {
                return false;
            }

            if (base._canConvert(json, context))
            {
                // A number such as 3.0 passes this check, while 3.5 reaches the TextIsNotInteger
                // report below.
                if (_Utility._isInteger(json._getNumber()))
                {
                    return true;
                }
            }

            _processError(json, context, ErrorCode.TextIsNotInteger);

            return false;
        }

        public override int _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            double value = json._getNumber();
            if (_Utility._isInteger(value))
            {
                // A whole-valued double such as 3.0 casts exactly to 3.
                return (int)value;
            }

            throw new RuntimeError(ErrorCode.TextIsNotObject, json);
        }

        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaIntegerDescription();
        }
    }
}
