/*
 * Reads a JSON object into an IValueOption after checking its "type" and "value" properties.
 * _canConvert runs the base check, then the "type" check, then the "value" check, and reports an
 * InvalidValue error through _processError at the first one that fails. _fromJson repeats the same
 * checks without reporting and returns null instead. When every check passes, it builds a
 * _ValueOption from the object. With the default constructor flag, an empty object reads as null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonObjectValueOptionConverter:
        GrapeCity.DataVisualization.Chart._BaseJsonObjectConverter<IValueOption>
    {
        /// <summary>
        /// Set once in the constructor (true by default) and read only by _fromJson.
        /// </summary>
        private readonly bool _emptyJsonObjectAsNull;
        public _JsonObjectValueOptionConverter(bool strictMode, bool emptyJsonObjectAsNull = true):
            base(strictMode)
        {
            this._emptyJsonObjectAsNull = emptyJsonObjectAsNull;
        }
        /// <summary>
        /// Each check short-circuits, so at most one error is reported for a given element.
        /// </summary>
        public override bool _canConvert(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (base._canConvert(json, context))
            {
                if (this._isValidJsonValueType(json, context))
                {
                    return this._isValidJsonValueValue(json, context);
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// A missing, null or undefined "type" passes; any other value must resolve to a
        /// ValueOptionType member.
        /// </summary>
        protected bool _isValidJsonValueType(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (_JsonUtility._hasProperty(json, "type"))
            {
                System.Text.Json.JsonElement type = json.GetProperty("type");
                if (!_JsonUtility._isNullOrUndefined(type) && _EnumExtension._toEnumValueOrNull(type, typeof(ValueOptionType)) == null)
                {
                    this._processError(type, context, ErrorCode.InvalidValue);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Virtual so that subclasses can accept other kinds of "value". For example, {"value": 5}
        /// passes, {"value": "5"} fails because it is not a number, and a missing or null "value"
        /// passes.
        /// </summary>
        protected virtual bool _isValidJsonValueValue(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (_JsonUtility._hasProperty(json, "value"))
            {
                System.Text.Json.JsonElement value = json.GetProperty("value");
                if (!_JsonUtility._isNullOrUndefined(value) && !(_JsonUtility._isNumber(value) && !Functions.isNaN(value.GetDouble())))
                {
                    this._processError(value, context, ErrorCode.InvalidValue);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns null for input that the validation methods would reject, so callers that skip
        /// _canConvert get null instead of an error.
        /// </summary>
        public override IValueOption _fromJson(System.Text.Json.JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (this._emptyJsonObjectAsNull)
            {
                if (_JsonUtility._isEmptyObject(json))
                    return null;
            }
            if (_JsonUtility._hasProperty(json, "type"))
            {
                if (!_JsonUtility._isNullOrUndefined(json.GetProperty("type")) && _EnumExtension._toEnumValueOrNull(json.GetProperty("type"), typeof(ValueOptionType)) == null)
                    return null;
            }
            if (_JsonUtility._hasProperty(json, "value"))
            {
                if (!_JsonUtility._isNullOrUndefined(json.GetProperty("value")))
                {
                    System.Text.Json.JsonElement value = json.GetProperty("value");
                    if (!(_JsonUtility._isNumber(value) && !Functions.isNaN(value.GetDouble())))
                        return null;
                }
            }
            // The new _ValueOption gets a null backing element, and its fields are then filled
            // from the JSON object.
            return _OptionUtility._initOptionFromJson<_ValueOption>(new _ValueOption(default(System.Text.Json.JsonElement?), context._strictMode), json, context);
        }
        protected override GrapeCity.DataVisualization.Chart.IJsonSchemaDescription _createJsonSchemaDescription()
        {
            return new GrapeCity.DataVisualization.Chart._JsonSchemaRefDescription("IValueOption");
        }
    }
}
