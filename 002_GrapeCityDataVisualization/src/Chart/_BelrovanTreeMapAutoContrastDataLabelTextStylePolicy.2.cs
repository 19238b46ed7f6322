/*
 * Chooses a data label text color that reads well on the fill behind it. It takes the fill color,
 * using the first stop for gradients, and the current text color or the default color. It then
 * compares the WCAG-style contrast ratio of that text color with that of its RGB inverse. The
 * original style is returned unless the inverse gives strictly higher contrast; in that case a
 * clone is returned with only textFill changed. If either color cannot be resolved, the input
 * style comes back unchanged.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanTreeMapAutoContrastDataLabelTextStylePolicy : IDataLabelTextStylePolicy
    {
        public IStyle _buildTextStyle(IStyle textStyle, IStyle style)
        {
            var fillRgbaNativeColor = this.toRgbNativeColor(style.fill);
            if (fillRgbaNativeColor == null)
                return textStyle;

            var textNativeColor = this.buildNativeColor((textStyle.textFill != null) ? textStyle.textFill : (_CssColor._defaultStyleColor() as ICssColor).color);
            if (textNativeColor == null)
                return textStyle;

            // The inverse flips each RGB channel and keeps the alpha.
            var newTextNativeColor = new _RgbaNativeColor(255 - textNativeColor._red,
                                                          255 - textNativeColor._green,
                                                          255 - textNativeColor._blue,
                                                          textNativeColor._alpha);
            var oldContrast = this.calcContrastRatio(textNativeColor,fillRgbaNativeColor);
            var newContrast = this.calcContrastRatio(newTextNativeColor, fillRgbaNativeColor);
            // On a tie the original style is kept. For black text on (0,0,128) the ratio is about
            // 1.3, while white gives about 16, so the text turns white.
            if (oldContrast >= newContrast)
                return textStyle;

            // The style is cloned so the caller's textStyle is never modified.
            var changedStyle = _StyleCloneMaker._styleCloneMaker._cloneOf(textStyle);
            changedStyle.textFill = newTextNativeColor._toCss();
            return changedStyle;
        }

        /// <summary>
        /// Only the first gradient stop is used. Empty gradients and any other color kind give
        /// null.
        /// </summary>
        IRgbaNativeColor toRgbNativeColor(IColor color)
        {
            if (color is ICssColor)
                return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(((ICssColor)color).color));

            if (color is ILinearGradientColor linearGradientColor)
            {
                if (linearGradientColor.colorStops.Count > 0)
                    return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(linearGradientColor.colorStops.get(0).color));
            }

            if (color is IRadialGradientColor radialGradientColor)
            {
                if (radialGradientColor.colorStops.Count > 0)
                    return _NativeColorUtility._toRgba(_NativeColorFactory._buildNativeColorFromCss(radialGradientColor.colorStops.get(0).color));
            }

            return null;
        }

        IRgbaNativeColor buildNativeColor(string css)
        {
            var nativeColor = _NativeColorFactory._buildNativeColorFromCss(css);
            if (nativeColor == null)
                return null;

            return _NativeColorUtility._toRgba(nativeColor);
        }

        double calcContrastRatio(IRgbaNativeColor fgRgb, IRgbaNativeColor bgRgb)
        {

            var fgL = this.calculateContrastingRgbColor(fgRgb._red,
                                                        fgRgb._green,
                                                        fgRgb._blue);
            var bgL = this.calculateContrastingRgbColor(bgRgb._red,
                                                        bgRgb._green,
                                                        bgRgb._blue);
            // The lighter luminance is always the numerator, so the ratio runs from 1 to 21. For
            // example, white on black gives 1.05 / 0.05 = 21.
            var max = System.Math.Max(fgL, bgL);
            var min = System.Math.Min(fgL, bgL);
            return (max + 0.05) / (min + 0.05);
        }

        double calculateContrastingRgbColor(double r, double g, double b)
        {
            // These are the standard sRGB relative luminance weights for linear red, green and
            // blue.
            var R = 0.2126 * this.sRGBtoLin(r) + 0.7152 * this.sRGBtoLin(g) + 0.0722 * this.sRGBtoLin(b);
            return R;
        }

        double sRGBtoLin(double colorChannel)
        {
            // The channel is expected on a 0 to 255 scale and is mapped to 0 to 1. Values at or
            // below 0.04045 use the linear segment, and values above it use the power curve, so
            // 255 maps to exactly 1.
            colorChannel = colorChannel / 255;
            if (colorChannel <= 0.04045)
                return colorChannel / 12.92;

            return System.Math.Pow((colorChannel + 0.055) / 1.055, 2.4);
        }
    }
}
