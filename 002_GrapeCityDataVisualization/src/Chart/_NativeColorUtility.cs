/*
 * Converts chart colors between RGBA and HSLA, recognises transparent color strings and derives
 * lighter or darker shades. _toRgba and _toHsla return a color that is already in the requested
 * model, and otherwise route it to _toHslaFromRgba or _toRgbaFromHsla. _toRgbaFromHsla scales hue
 * from degrees to 0..1 for _getRGBComponents, which computes each channel with _hue2rgb. _tint
 * works in HSLA and converts back for RGBA input.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _NativeColorUtility {
        /// <summary>
        /// Null counts as transparent. "transparent" is matched case-sensitively, while the two
        /// rgba(0,0,0,0) spellings are matched after lowercasing.
        /// </summary>
        public static bool _isStringColorTransparent(string color) {
            if (color == null) {
                return true;
            }
            string nonNullColor = _Utility._toNonNullString(color, "");
            if (nonNullColor == "" || nonNullColor == "transparent" || TypeScript.StringExtension.toLowerCase(nonNullColor) == "rgba(0,0,0,0)" || TypeScript.StringExtension.toLowerCase(nonNullColor) == "rgba(0, 0, 0, 0)") {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The RGBA check comes first, so an object implementing both interfaces is returned as-is.
        /// One implementing neither throws RuntimeError.
        /// </summary>
        public static IRgbaNativeColor _toRgba(INativeColor color) {
            if (color is IRgbaNativeColor) {
                return color as IRgbaNativeColor;
            } else if (color is IHslaNativeColor) {
                return _toRgbaFromHsla(color as IHslaNativeColor);
            }
            throw new RuntimeError(ErrorCode.Argument_IllegalArgument, new object[] { color });
        }

        public static IHslaNativeColor _toHsla(INativeColor color) {
            if (color is IHslaNativeColor) {
                return color as IHslaNativeColor;
            } else if (color is IRgbaNativeColor) {
                return _toHslaFromRgba(color as IRgbaNativeColor);
            }
            throw new RuntimeError(ErrorCode.Argument_IllegalArgument, new object[] { color });
        }

        /// <summary>
        /// Channels are scaled to 0..1, lightness is the midpoint of max and min, and hue is found
        /// in sixths and then scaled to degrees. Example: (0,0,255) gives l=0.5, d=1, s=1,
        /// h=(0-0)/1+4=4, so 240 degrees. Grays keep hue and saturation at 0, and alpha is copied
        /// unchanged.
        /// </summary>
        public static IHslaNativeColor _toHslaFromRgba(IRgbaNativeColor rgba) {
            double r = rgba._red / 255;
            double g = rgba._green / 255;
            double b = rgba._blue / 255;
            double max = 0, min = 0, h = default(double), s = default(double), l = default(double);

            max = TypeScript.Math.max(r,g,b);
            min = TypeScript.Math.min(r,g,b);
            s = h = 0;
            l = (max + min) / 2;

            if (max != min) {
                var d = max - min;
                s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
                if (max == r) {
                    // Adding 6 when g < b wraps a negative result into 0..6. For example,
                    // (255,0,128) gives about -0.5+6, which is near 330 degrees.
                    h = (g - b) / d + (g < b ? 6 : 0);
                } else if (max == g) {
                    h = (b - r) / d + 2;
                } else if (max == b) {
                    h = (r - g) / d + 4;
                }
                h /= 6;
            }

            return new _HslaNativeColor(h * 360, s, l, rgba._alpha);
        }

        /// <summary>
        /// Hue must be 0..360 and saturation and lightness must be 0..1, or _getRGBComponents
        /// throws AssertError.
        /// </summary>
        public static IRgbaNativeColor _toRgbaFromHsla(IHslaNativeColor hsla) {
            var rgbArray = _getRGBComponents(hsla._hue / 360, hsla._saturation, hsla._lightness);
            return new _RgbaNativeColor(rgbArray[0], rgbArray[1], rgbArray[2], hsla._alpha);
        }

        /// <summary>
        /// Returns the same model it received. A tint outside -1..1 pushes lightness out of 0..1,
        /// which for RGBA input then throws on the conversion back.
        /// </summary>
        public static INativeColor _tint(INativeColor nativeColor, double tint) {
            if (nativeColor is IRgbaNativeColor) {
                var newHslaNativeColor = _tintHslaNativeColor(_toHslaFromRgba(nativeColor as IRgbaNativeColor), tint);
                return _toRgbaFromHsla(newHslaNativeColor);
            } else if (nativeColor is IHslaNativeColor) {
                return _tintHslaNativeColor(nativeColor as IHslaNativeColor, tint);
            }
            throw new RuntimeError(ErrorCode.Argument_IllegalArgument, new object[] { nativeColor });
        }

        public static IHslaNativeColor _tintHslaNativeColor(IHslaNativeColor color, double tint) {
            double lightness;
            // Example: lightness 0.2 with tint 0.5 becomes 0.2+0.8*0.5 = 0.6. With tint -0.5 it
            // becomes 0.2*0.5 = 0.1.
            if (tint >= 0) {
                lightness = color._lightness + (1 - color._lightness) * tint;
            } else {
                lightness = color._lightness * (1 + tint);
            }
            return new _HslaNativeColor(color._hue, color._saturation, lightness, color._alpha);
        }

        /// <summary>
        /// As called from _getRGBComponents, a is never above b. c is first wrapped into 0..1, and
        /// the four ranges give a rising part, a flat high part, a falling part and a flat low
        /// part.
        /// </summary>
        static double _hue2rgb(double a, double b, double c) {
            if (c < 0) {
                c += 1;
            }
            if (c > 1) {
                c -= 1;
            }
            if (c < 1.0 / 6) {
                return a + (b - a) * 6 * c;
            }
            if (c < 0.5) {
                return b;
            }
            if (c < 2.0 / 3) {
                return a + (b - a) * (2.0 / 3 - c) * 6;
            }
            return a;
        }

        /// <summary>
        /// Takes hue, saturation and lightness in 0..1 and returns channels rounded to 0..255;
        /// because each check is negated, NaN is rejected too. Example: hue 0, saturation 1,
        /// lightness 0.5 gives num17=1 and num18=0. Red (offset 1/3) is then 1, green is 0, and
        /// blue (offset 2/3 after wrapping) is 0, giving (255,0,0).
        /// </summary>
        static List<double> _getRGBComponents(double a, double b, double c) {
            if (!(a >= 0)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }
            if (!(b <= 1)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }
            if (!(c <= 1)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }
            if (!(c >= 0)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }
            if (!(a <= 1)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }
            if (!(b >= 0)) {
                throw new AssertError(ErrorCode.Assert_Failed, new object[] { a, b, c });
            }

            double red, green, blue;
            // Zero saturation is a gray: all three channels equal the lightness, whatever the hue.
            if (b == 0) {
                double num16 = c;
                blue = c;
                green = num16;
                red = num16;
            }
            else {
                double num17 = c < 0.5 ? c * (1 + b) : (c + b) - (c * b);
                double num18 = (2 * c) - num17;
                red = _hue2rgb(num18, num17, a + (1.0 / 3));
                green = _hue2rgb(num18, num17, a);
                blue = _hue2rgb(num18, num17, a - (1.0 / 3));
            }
            return new List<double>()
            {
                TypeScript.Math.round(red * 255),
                TypeScript.Math.round(green * 255),
                TypeScript.Math.round(blue * 255)
            };
        }
    }
}
