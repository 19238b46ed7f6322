/*
 * Reads an integer option and returns the default given to the constructor in place of any missing
 * or rejected value. Numbers are read as doubles and accepted only when _Utility._isInteger
 * approves them, then cast to int.
 */
using GrapeCity.DataVisualization.Chart;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Options
{


    public class _IntegerConverter : _JsonDeserializerConverter<int?>
    {
        /// <summary>
        /// Stands in for null, undefined, non-numeric and rejected numbers alike, so _fromJson
        /// never returns null even though its type is int?.
        /// </summary>
        private int _defaultValue;

        public _IntegerConverter(bool strictMode, int defaultValue) : base(strictMode)
        {
            this._defaultValue = defaultValue;
        }

        public override int? _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            if (json.ValueKind == JsonValueKind.Null || json.ValueKind == JsonValueKind.Undefined)
            {
                return this._defaultValue;
            }
            else if (json.ValueKind == JsonValueKind.Number)
            {
                var v = json.GetDouble();
                if (_Utility._isInteger(v))
                {
                    return (int)v;
                }
                else
                {
                    _processError(json, context, ErrorCode._Unexpected_object_value);
                    // The default is returned after the error, so a caller cannot tell a rejected
                    // number from an absent one by the value alone.
                    return this._defaultValue;
                }
            }
            else
            {
                _processError(json, context, ErrorCode._Unexpected_object_value);
                return this._defaultValue;
            }
        }
    }
}
