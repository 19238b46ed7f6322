using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options {
    /// <summary>
    /// Converts a JSON number into a concat option. The base is told the enum type is ConcatType.
    /// The number is mapped to a ConcatType value, or an error is thrown when it does not map.
    /// </summary>
    public class _JsonNumberConcatOptionConverter : _BaseJsonNumberEnumConverter<IConcatOption>{
        public _JsonNumberConcatOptionConverter(bool strictMode) : base(strictMode, typeof(ConcatType)){
        }

        public override IConcatOption _fromJson(JsonElement json, IJsonDeserializerContext context){
            _ConcatOption concatOption;
            // element stays at its default null, so the option is built with no source element.
            JsonElement? element = default;
            var value = _EnumExtension._toEnumValueOrNull(json, typeof(ConcatType));
            if(value != null){
                ConcatType? type = _EnumExtension._enumValueToEnum<ConcatType>(value.Value, typeof(ConcatType));
                concatOption = new _ConcatOption(element, context._strictMode);
                // If the enum value exists but does not map back to a ConcatType, the option is
                // still returned with its type left unset.
                if(type != null){
                    concatOption.type = type.Value;
                }
                return concatOption;
            }
            // Reached only when the number has no ConcatType value. It throws instead of returning
            // null.
            throw new RuntimeError(ErrorCode.Option_Type_Required, json);
        }
    }
}
