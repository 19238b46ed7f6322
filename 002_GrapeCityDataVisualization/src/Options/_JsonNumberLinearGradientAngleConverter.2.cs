/*
 * Reads a linear gradient angle in degrees, either directly from a JSON number or from a
 * GradientSideOrCorner value. _toAngleFromGradientSideOrCorner maps that value to an angle
 * measured clockwise, with Top as 0.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// 角度数值 [0-360]
    /// </summary>
    public class _JsonNumberLinearGradientAngleConverter : _BaseJsonNumberConverter<double>
    {
        public _JsonNumberLinearGradientAngleConverter(bool strictMode) : base(strictMode)
        {
        }

        public override double _fromJson(JsonElement json, IJsonDeserializerContext context)
        {
            // The enum lookup runs first, so a value matching a GradientSideOrCorner is translated
            // rather than read as a raw number.
            var enumValue = json._toEnumValueOrNull(typeof(GradientSideOrCorner));
            if (enumValue != null)
            {
                return _toAngleFromGradientSideOrCorner(enumValue.Value._enumValueToEnum<GradientSideOrCorner>(typeof(GradientSideOrCorner)));
            }

            return json._toNumber();
        }

        /// <summary>
        /// Each corner sits halfway between its two sides: RightTop lies between Top (0) and Right
        /// (90), giving 45. Any unlisted member falls back to 0, the same as Top.
        /// </summary>
        public static double _toAngleFromGradientSideOrCorner(GradientSideOrCorner value)
        {
            switch (value)
            {
                case GradientSideOrCorner.Left: return 270;
                case GradientSideOrCorner.Right: return 90;
                case GradientSideOrCorner.Top: return 0;
                case GradientSideOrCorner.Bottom: return 180;
                case GradientSideOrCorner.LeftTop: return 315;
                case GradientSideOrCorner.LeftBottom: return 225;
                case GradientSideOrCorner.RightTop: return 45;
                case GradientSideOrCorner.RightBottom: return 135;
                default: return 0;
            }
        }
    }
}
