/*
 * Parses a CSS color string into an RGBA color. Named colors are first resolved through
 * _NamedNativeColor, and a null result means the input is used as written. Transparent values
 * yield (0,0,0,0); anything else is parsed as hex, rgba() or rgb(), with null returned for
 * anything unrecognised.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _RgbaNativeColorFactory {
        public static IRgbaNativeColor _buildRgbaNativeColorFromCss(string cssColor) {
            string colorString;
            {
                string value = _NamedNativeColor._namedNativeColor._toCssRgbaColor(cssColor);
                if (value == null) {
                    colorString = cssColor;
                } else {
                    colorString = value;
                }
            };
            if (_NativeColorUtility._isStringColorTransparent((string)TypeScript.StringExtension.toLowerCase(colorString))) {
                return new _RgbaNativeColor(0, 0, 0, 0);
            }
            if (TypeScript.StringExtension.indexOf(colorString, "#") == 0) {
                // The short form doubles each digit, so #f80 becomes (255,136,0). From seven
                // characters on, only the first six digits are read, so #rrggbbaa loses its alpha.
                // Other lengths return null.
                if (colorString.Length == 4) {
                    return new _RgbaNativeColor(TypeScript.Functions.parseInt(TypeScript.StringExtension.charAt(colorString, 1) + TypeScript.StringExtension.charAt(colorString, 1), 16), TypeScript.Functions.parseInt(TypeScript.StringExtension.charAt(colorString, 2) + TypeScript.StringExtension.charAt(colorString, 2), 16), TypeScript.Functions.parseInt(TypeScript.StringExtension.charAt(colorString, 3) + TypeScript.StringExtension.charAt(colorString, 3), 16), 1);
                } else if (colorString.Length >= 7) {
                    return new _RgbaNativeColor(TypeScript.Functions.parseInt(TypeScript.StringExtension.substr(colorString, 1, 2), 16), TypeScript.Functions.parseInt(TypeScript.StringExtension.substr(colorString, 3, 2), 16), TypeScript.Functions.parseInt(TypeScript.StringExtension.substr(colorString, 5, 2), 16), 1);
                } else {
                    return null;
                }
            } else if (TypeScript.StringExtension.indexOf(colorString, "rgba(") == 0 && TypeScript.StringExtension.indexOf(colorString, ")") == colorString.Length - 1) {
                var rgbStrArr = TypeScript.StringExtension.split(TypeScript.StringExtension.substring(colorString, 5, colorString.Length - 1), ",");
                if (rgbStrArr.Count == 4) {
                    return new _RgbaNativeColor(TypeScript.Functions.parseInt(rgbStrArr[0], 10), TypeScript.Functions.parseInt(rgbStrArr[1], 10), TypeScript.Functions.parseInt(rgbStrArr[2], 10), TypeScript.Functions.parseFloat(rgbStrArr[3]));
                } else {
                    return null;
                }
            } else if (TypeScript.StringExtension.indexOf(colorString, "rgb(") == 0 && TypeScript.StringExtension.indexOf(colorString, ")") == colorString.Length - 1) {
                var rgbStrArr = TypeScript.StringExtension.split(TypeScript.StringExtension.substring(colorString, 4, colorString.Length - 1), ",");
                // rgb() works the same way but needs exactly three parts and sets alpha to 1.
                if (rgbStrArr.Count == 3) {
                    return new _RgbaNativeColor(TypeScript.Functions.parseInt(rgbStrArr[0], 10), TypeScript.Functions.parseInt(rgbStrArr[1], 10), TypeScript.Functions.parseInt(rgbStrArr[2], 10), 1);
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }
    }
}
