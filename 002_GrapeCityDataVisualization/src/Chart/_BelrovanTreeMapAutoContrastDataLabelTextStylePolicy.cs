/*
 * Chooses a readable text colour for tree-map labels. It compares the contrast of the current text
 * colour and of its RGB inverse against the label's background fill, and switches to the inverse
 * only if the inverse contrasts better. The background is the CSS fill or the first stop of a
 * linear or radial gradient. If neither the background nor the text colour can be read, the text
 * style comes back unchanged. A changed style is a clone, so the style passed in is not modified.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanTreeMapAutoContrastDataLabelTextStylePolicy : IDataLabelTextStylePolicy
    {
        public IStyle _buildTextStyle(IStyle textStyle, IStyle style)
        {
            var nativeColor = _getFirstRgbaColor(style.fill);
            if (nativeColor == null)
                return textStyle;
            // A missing text fill falls back to the default style colour.
            var nativeColor1 = _toRgbaColor((textStyle.textFill != null) ? textStyle.textFill : ((ICssColor)_CssColor._defaultStyleColor()).color);
            if (nativeColor1 == null)
                return textStyle;
            // Inverts each channel and keeps alpha, so white (255,255,255) becomes black (0,0,0).
            // Alpha plays no part in the contrast test.
            var nativeColor2 = new _RgbaNativeColor(255 - nativeColor1._red, 255 - nativeColor1._green, 255 - nativeColor1._blue, nativeColor1._alpha);
            var contrast = _getContrastRatio(nativeColor1, nativeColor);
            var contrast1 = _getContrastRatio(nativeColor2, nativeColor);
            // On a tie the original colour is kept.
            if (contrast >= contrast1)
            {
                return textStyle;
            }
            IStyle style1 = _StyleCloneMaker._styleCloneMaker._cloneOf(textStyle);
            style1.textFill = nativeColor2._toCss();
            return style1;
        }

        private IRgbaNativeColor _getFirstRgbaColor(IColor color)
        {
            var gradient = default(ILinearGradientColor);
            if (color is ICssColor)
            {
                return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss((color as ICssColor).color));
            }
            if (color is ILinearGradientColor)
            {
                gradient = color as ILinearGradientColor;
                if (gradient.colorStops.Count > 0)
                {
                    return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(gradient.colorStops, 0).color));
                }
            }
            if (color is IRadialGradientColor)
            {
                var gradient1 = color as IRadialGradientColor;
                if (gradient1.colorStops.Count > 0)
                {
                    return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(ArrayExtension.get(gradient1.colorStops, 0).color));
                }
            }
            return null;
        }

        private IRgbaNativeColor _toRgbaColor(string color)
        {
            var nativeColor = _NativeColorFactory._buildNativeColorFromCss(color);
            if (nativeColor == null)
                return null;
            return _NativeColorUtility._toRgba(nativeColor);
        }

        /// <summary>
        /// Uses the WCAG contrast ratio, (lighter + 0.05) / (darker + 0.05), so the order of the
        /// two arguments does not matter. For white on black this is 1.05 / 0.05 = 21, and for
        /// identical colours it is 1.
        /// </summary>
        private double _getContrastRatio(IRgbaNativeColor nativeColor1, IRgbaNativeColor nativeColor2)
        {
            var lum1 = _getLuminance(nativeColor1._red, nativeColor1._green, nativeColor1._blue);
            var lum2 = _getLuminance(nativeColor2._red, nativeColor2._green, nativeColor2._blue);

            var brightest = System.Math.Max(lum1, lum2);
            var darkest = System.Math.Min(lum1, lum2);

            return (brightest + 0.05) / (darkest + 0.05);
        }

        private double _getLuminance(double red, double green, double blue)
        {
            var r = _linearize(red);
            var g = _linearize(green);
            var b = _linearize(blue);

            // Weights the linearized channels by the sRGB relative-luminance coefficients, so
            // green counts most and blue least.
            return 0.2126 * r + 0.7152 * g + 0.0722 * b;
        }

        /// <summary>
        /// Converts a 0–255 sRGB channel to linear light. Values at or below the 0.03928 threshold
        /// are scaled linearly, and values above it use the 2.4 power curve.
        /// </summary>
        private double _linearize(double v)
        {
            v = v / 255;
            if (v <= 0.03928) return v / 12.92;
            return Math.pow((v + 0.055) / 1.055, 2.4);
        }
    }
}
