/*
 * Extends the value-option converter so that an object whose "type" is Auto takes its "value" as a
 * HeaderFooterWidthOptionType member instead of a number. Validation and reading both resolve
 * "type" first, and any other type goes to the base class logic.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonObjectWithAutoValueOptionConverter:
        _JsonObjectValueOptionConverter
    {
        public _JsonObjectWithAutoValueOptionConverter(bool strictMode, bool emptyJsonObjectAsNull = true) :
            base(strictMode, emptyJsonObjectAsNull)
        {
        }
        protected override bool _isValidJsonValueValue(JsonElement json, IJsonDeserializerContext context)
        {
            // An absent or unrecognised "type" gives null, which skips the Auto branch and leaves
            // the base check to report the "type" error.
            ValueOptionType? type = (_JsonUtility._hasProperty(json, "type") ? json.GetProperty("type")._toEnumValueOrNull(typeof(ValueOptionType)) : null)?._enumValueToEnum<ValueOptionType>(typeof(ValueOptionType));
            if (type == ValueOptionType.Auto)
            {
                JsonElement value = json.GetProperty("value");
                int? widthType = value._toEnumValueOrNull(typeof(HeaderFooterWidthOptionType));
                if (widthType == null)
                {
                    this._processError(value, context, ErrorCode.InvalidValue);
                    return false;
                }
                return true;
            }
            return base._isValidJsonValueValue(json, context);
        }
        public override IValueOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            ValueOptionType? type = (_JsonUtility._hasProperty(json, "type") ? json.GetProperty("type")._toEnumValueOrNull(typeof(ValueOptionType)) : null)?._enumValueToEnum<ValueOptionType>(typeof(ValueOptionType));
            if (type == ValueOptionType.Auto)
            {
                int? widthType = json.GetProperty("value")._toEnumValueOrNull(typeof(HeaderFooterWidthOptionType));
                if (widthType == null)
                    return null;
                _ValueOption option = new _ValueOption(default(JsonElement?), context._strictMode);
                // The raw properties are copied first and then type and value are overwritten. The
                // stored value is therefore 0, and the width type serves only as a check.
                option._setOption(json);
                option.type = ValueOptionType.Auto;
                option.value = 0;
                return option;
            }
            return base._fromJson(json, context);
        }
    }
}
