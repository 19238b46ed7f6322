/*
 * Converts a JSON string naming a ConcatType member into a concat option. The base enum converter
 * is given the enum's string values as the allowed set. _fromJson maps the element back to the
 * enum and wraps it in a new option that carries the context's strict mode.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringConcatOptionConverter :
        _BaseJsonStringEnumConverter<IConcatOption>
    {
        public _JsonStringConcatOptionConverter(bool strictMode) : base(
            strictMode,
            _EnumExtension._getEnumStringValues(typeof(ConcatType)),
            ErrorCode.JsonValueNotFound)
        {
        }
        public override IConcatOption _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(ConcatType));
            if (enumValue != null)
            {
                ConcatType? type = _EnumExtension._enumValueToEnum<ConcatType>(enumValue.Value, typeof(ConcatType));
                var option = new _ConcatOption(null, context._strictMode);
                // The option's type is set only when the enum value maps back to a ConcatType.
                if (type != null)
                {
                    option.type = type.Value;
                }

                return option;
            }

            // Reached when the element matches no ConcatType value.
            throw new RuntimeError(ErrorCode.JsonPropertyTypeNotMatch, json);
        }
    }
}
