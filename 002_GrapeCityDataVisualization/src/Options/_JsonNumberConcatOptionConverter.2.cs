/*
 * Maps a numeric JSON value onto a concat option through the ConcatType enum. The enum type is
 * also handed to the base constructor.
 */
#pragma warning disable 1591
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options {
    public class _JsonNumberConcatOptionConverter : _BaseJsonNumberEnumConverter<IConcatOption> {
        public _JsonNumberConcatOptionConverter(bool strictMode) : base(strictMode, typeof(ConcatType)) {
        }

        public override IConcatOption _fromJson(System.Text.Json.JsonElement json, IJsonDeserializerContext context) {
            var value = _EnumExtension._toEnumValueOrNull(json, typeof(ConcatType));

            // A number with no matching ConcatType value throws Invalid_Option_Value instead of
            // returning null.
            if (value != null) {
                ConcatType? type = _EnumExtension._enumValueToEnum<ConcatType>(value.Value, typeof(ConcatType));

                var newItem = new _ConcatOption(null, context._strictMode);

                // If the second enum conversion yields null, the new option keeps its default
                // type.
                if (type != null) {
                    newItem.type = type.Value;
                }
                return newItem;
            }
            throw new RuntimeError(ErrorCode.Invalid_Option_Value, json);
        }
    }
}
#pragma warning restore 1591
