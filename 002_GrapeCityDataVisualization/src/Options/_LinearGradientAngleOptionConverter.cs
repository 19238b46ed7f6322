/*
 * Reads a gradient angle in degrees from JSON, given either as a GradientSideOrCorner direction or
 * as a plain number. Strings and numbers are first looked up as enum values, and only then read as
 * numbers; the static mapping turns each direction into degrees. Null or undefined input returns
 * the defaultValue given at construction. A string that is neither a direction nor a number, a NaN
 * number and any other JSON type also return defaultValue, after reporting ORC_INVALID_TYPE.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using ej = GrapeCity.DataVisualization.Chart._AnyTypeExtension;
#nullable enable

namespace GrapeCity.DataVisualization.Options
{
    public partial class _LinearGradientAngleOptionConverter:_JsonDeserializerConverter<double?>
    {
        /// <summary>
        /// Returned on every fallback path, so the result is never actually null despite the
        /// nullable return type.
        /// </summary>
        double defaultValue;
        public _LinearGradientAngleOptionConverter(bool strictMode, double defaultValue):base(strictMode)
        {
            this.defaultValue = defaultValue;
        }
        public override double? _fromJson(JsonElement json, GrapeCity.DataVisualization.Chart.IJsonDeserializerContext context)
        {
            if (json._isNullOrUndefined()) return this.defaultValue;
            if (json._isTypeString())
            {
                // Direction names are tried before numeric parsing, so "toRight" becomes 90
                // instead of being rejected as non-numeric.
                var result = ej._toEnumValueOrNull(json,typeof(GradientSideOrCorner));
                if(result.HasValue) {
					return _toAngleFromGradientSideOrCorner(result.Value._enumValueToEnum<GradientSideOrCorner>(typeof(GradientSideOrCorner)));
				}
                // A string that is not a direction name is read as a number; a NaN result means
                // neither reading worked.
                var angle = Functions.parseFloat(json._asString());
                if (!Functions.isNaN(angle)) return angle;
                this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
                return this.defaultValue;
            }
            else
            if (json._isTypeNumber())
            {
				// If the number is accepted as a GradientSideOrCorner value, that direction's
				// angle is returned instead of the number itself.
				var result = ej._toEnumValueOrNull(json,typeof(GradientSideOrCorner));
                if(result.HasValue) {
					return _toAngleFromGradientSideOrCorner(result.Value._enumValueToEnum<GradientSideOrCorner>(typeof(GradientSideOrCorner)));
				}
                var angle = json._asFloat64();
                if (!Functions.isNaN(angle)) return angle;
                this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
                return this.defaultValue;
            }
            this._processError(json, context, ErrorCode.ORC_INVALID_TYPE);
            return this.defaultValue;
        }
        /// <summary>
        /// Degrees run clockwise from the top: toTop is 0, toRight 90, toBottom 180 and toLeft 270,
        /// with each corner halfway between, e.g. toRightTop is 45 and toLeftBottom is 225. Any
        /// value not listed falls back to 0.
        /// </summary>
        public static double _toAngleFromGradientSideOrCorner(GradientSideOrCorner value)
        {
            switch (value)
            {
                case GradientSideOrCorner.toLeft:
                    return 270;
                case GradientSideOrCorner.toRight:
                    return 90;
                case GradientSideOrCorner.toTop:
                    return 0;
                case GradientSideOrCorner.toBottom:
                    return 180;
                case GradientSideOrCorner.toLeftTop:
                    return 315;
                case GradientSideOrCorner.toRightTop:
                    return 45;
                case GradientSideOrCorner.toLeftBottom:
                    return 225;
                case GradientSideOrCorner.toRightBottom:
                    return 135;
                default:
                    return 0;
            }
        }
    }
}
