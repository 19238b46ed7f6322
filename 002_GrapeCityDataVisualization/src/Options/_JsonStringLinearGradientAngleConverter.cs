/*
 * Turns a JSON string into a linear-gradient angle stored as a double. A GradientSideOrCorner name
 * is tried first and converted to an angle by the number converter's helper. Otherwise the text is
 * read as a number, and a result of NaN throws.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    public class _JsonStringLinearGradientAngleConverter : _BaseJsonStringPatternConverter<double>
    {
        public _JsonStringLinearGradientAngleConverter(bool strictMode) : base(strictMode, null, true)
        {
        }

        public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            var enumValue = _EnumExtension._toEnumValueOrNull(json, typeof(GradientSideOrCorner));
            if (enumValue != null)
            {
                var side = _EnumExtension._enumValueToEnum<GradientSideOrCorner>(enumValue.Value,
                    typeof(GradientSideOrCorner));
                return _JsonNumberLinearGradientAngleConverter._toAngleFromGradientSideOrCorner(side);
            }
            // Reached only when the text is not an enum name, so enum names take priority over
            // reading the text as a number.
            var angle = Functions.parseFloat(_JsonElementExtension._getString(json));
            if (Functions.isNaN(angle) == false)
            {
                return angle;
            }
            throw new RuntimeError(ErrorCode.JsonPropertyTypeNotMatch, json);
        }
    }
}
