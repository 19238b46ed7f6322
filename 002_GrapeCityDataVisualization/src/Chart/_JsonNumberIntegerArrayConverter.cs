/*
 * Accepts a single JSON number where an integer list is expected and wraps it as a one-item list.
 * A fractional value is reported but still accepted outside strict mode, and _fromJson floors it.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _JsonNumberIntegerArrayConverter : _BaseJsonNumberConverter<List<int>>
    {
        public _JsonNumberIntegerArrayConverter(bool strictMode)
            : base(strictMode)
        {

        }

        public override bool _canConvert(JsonElement json, IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                double value = json._getNumber();

                if(!_Utility._isInteger(value))
                {
                    _processError(json, context, ErrorCode.TextIsNotInteger);

                    // NaN is always refused. Another fraction such as 2.7 is refused only in
                    // strict mode; otherwise it is kept and _fromJson floors it to 2.
                    if (Functions.isNaN(value) || _isStrictMode(context))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public override List<int> _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // Math.floor rounds toward negative infinity, so -2.5 becomes -3, not -2.
            int value = (int)Math.floor(json._getNumber());
            return new List<int>() { value };
        }

        protected override IJsonSchemaNumberDescription _createJsonSchemaDescription()
        {
            return new _JsonSchemaIntegerDescription();
        }
    }
}
