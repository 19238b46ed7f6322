/*
 * Converts, checks and adjusts the chart's color values, which come as CSS strings, linear or
 * radial gradients or patterns. Each public method tests the runtime type of an IColor and
 * branches per kind. CSS text is parsed into a native color through _NativeColorFactory, changed
 * through _NativeColorUtility, and turned back into CSS text. Gradients are rebuilt stop by stop,
 * keeping their geometry. _toCssString goes the other way and writes CSS gradient function text,
 * using the private helpers that follow it to format stops, size keywords and position.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _ColorUtility
    {
        /// <summary>
        /// A null color counts as transparent. Any gradient or pattern counts as opaque, whatever
        /// its stops hold. A kind that matches none of the branches throws.
        /// </summary>
        public static bool _isTransparent(IColor color)
        {
            if (!(color != null))
            {
                return true;
            }
            if (typeof(ICssColor).IsAssignableFrom(color.GetType()))
            {
                return _NativeColorUtility._isStringColorTransparent(((ICssColor)((object)color)).color);
            }
            else if (typeof(ILinearGradientColor).IsAssignableFrom(color.GetType())
                || typeof(IRadialGradientColor).IsAssignableFrom(color.GetType())
                || typeof(IPatternColor).IsAssignableFrom(color.GetType()))
            {
                return false;
            }
            else
            {
                throw new RuntimeError(ErrorCode._ColorUtility_isTransparent_UnknownColorType, new object[] { });
            }
        }
        /// <summary>
        /// Keeps the parsed color's hue, saturation and alpha and sets only the lightness,
        /// minLightness at stop 0 and maxLightness at stop 1. Horizontal uses 90 degrees and any
        /// other orientation 180. CSS text that cannot be parsed gives null.
        /// </summary>
        public static ILinearGradientColor? _buildLinearGradientColorByLightnessRange(ICssColor cssColor, double minLightness, double maxLightness, Orientation orientation)
        {
            var color = _NativeColorFactory._buildNativeColorFromCss(cssColor.color);
            if (!(color != null))
            {
                return null;
            }
            var hsla = _NativeColorUtility._toHsla(color);
            var s1 = new _HslaNativeColor(hsla._hue, hsla._saturation, minLightness, hsla._alpha);
            var s2 = new _HslaNativeColor(hsla._hue, hsla._saturation, maxLightness, hsla._alpha);
            return _LinearGradientColor._fromDegree(orientation == Orientation.Horizontal ? 90 : 180, new List<IColorStop>
            {
                new _ColorStop(_NativeColorUtility._toRgbaFromHsla(s1)._toCss(), 0),
                new _ColorStop(_NativeColorUtility._toRgbaFromHsla(s2)._toCss(), 1),
            });
        }
        /// <summary>
        /// For a gradient, each stop is tinted by its own alpha times tint. For example, alpha 0.5
        /// and tint 0.4 tint by 0.2. One stop that cannot be parsed throws for the whole color.
        /// Patterns give null.
        /// </summary>
        public static IColor? _buildColorByTint(IColor? color, double tint)
        {
            if (!(color != null))
            {
                return null;
            }
            if (typeof(ICssColor).IsAssignableFrom(color.GetType()))
            {
                var native = _NativeColorFactory._buildNativeColorFromCss(((ICssColor)color).color);
                if (native != null)
                {
                    return new _CssColor(_NativeColorUtility._tint(native, tint)._toCss());
                }
                throw new RuntimeError(ErrorCode._ColorUtility_buildColorByTint_UnknownColorType, new object[] { color });
            }
            else if (typeof(ILinearGradientColor).IsAssignableFrom(color.GetType()))
            {
                var linear = (ILinearGradientColor)color;
                var stops = new List<IColorStop>();
                foreach (var cs in linear.colorStops)
                {
                    var nativecs = _NativeColorFactory._buildNativeColorFromCss(cs.color);
                    if (nativecs != null)
                    {
                        stops.push(new _ColorStop(_NativeColorUtility._tint(nativecs, nativecs._alpha * tint)._toCss(), cs.stop));
                    }
                    else
                    {
                        throw new RuntimeError(ErrorCode._ColorUtility_buildColorByTint_UnknownColorType, new object[] { color });
                    }
                }
                // Only the stops are replaced. The other settings of the linear gradient come from
                // the source through the clone.
                return _LinearGradientColor._cloneWithColorStops(color as _LinearGradientColor, stops);
            }
            else if (typeof(IRadialGradientColor).IsAssignableFrom(color.GetType()))
            {
                var radial = (IRadialGradientColor)color;
                var radialstops = new List<IColorStop>();
                foreach (var cs in radial.colorStops)
                {
                    var nativecs = _NativeColorFactory._buildNativeColorFromCss(cs.color);
                    if (nativecs != null)
                    {
                        var tintcolor = _NativeColorUtility._tint(nativecs, nativecs._alpha * tint);
                        radialstops.push(new _ColorStop(tintcolor._toCss(), cs.stop));
                    }
                    else
                    {
                        throw new RuntimeError(ErrorCode._ColorUtility_buildColorByTint_UnknownColorType, new object[] { color });
                    }
                }
                // The radial gradient is rebuilt from the source's center, radius, focus and
                // focusRadius with the new stops.
                return new _RadialGradientColor(radial.center, radial.radius, radial.focus, radial.focusRadius, radialstops);
            }
            else if (typeof(IPatternColor).IsAssignableFrom(color.GetType()))
            {
                return null;
            }
            else
            {
                throw new RuntimeError(ErrorCode._ColorUtility_buildColorByTint_UnknownColorType, new object[] { color });
            }
        }
        /// <summary>
        /// Multiplies each alpha by the factor instead of replacing it. For example, alpha 0.8 with
        /// factor 0.5 gives 0.4. As with tint, any CSS text that cannot be parsed throws, and
        /// patterns give null.
        /// </summary>
        public static IColor? _buildColorByAlpha(IColor? color, double alpha)
        {
            if (!(color != null))
            {
                return null;
            }
            if (typeof(ICssColor).IsAssignableFrom(color.GetType()))
            {
                var native = _NativeColorFactory._buildNativeColorFromCss(((ICssColor)color).color);
                if (native != null)
                {
                    native._alpha *= alpha;
                    return new _CssColor(native._toCss());
                }
                throw new RuntimeError(ErrorCode._ColorUtility_buildColorByAlpha_UnknownColorType, new object[] { color });
            }
            else if (typeof(ILinearGradientColor).IsAssignableFrom(color.GetType()))
            {
                var linear = (ILinearGradientColor)color;
                var stops = new List<IColorStop>();
                foreach (var cs in linear.colorStops)
                {
                    var nativecs = _NativeColorFactory._buildNativeColorFromCss(cs.color);
                    if (nativecs != null)
                    {
                        nativecs._alpha *= alpha;
                        stops.push(new _ColorStop(nativecs._toCss(), cs.stop));
                    }
                    else
                    {
                        throw new RuntimeError(ErrorCode._ColorUtility_buildColorByAlpha_UnknownColorType, new object[] { color });
                    }
                }
                return _LinearGradientColor._cloneWithColorStops(color as _LinearGradientColor, stops);
            }
            else if (typeof(IRadialGradientColor).IsAssignableFrom(color.GetType()))
            {
                var radial = (IRadialGradientColor)color;
                var radialstops = new List<IColorStop>();
                foreach (var cs in radial.colorStops)
                {
                    var nativecs = _NativeColorFactory._buildNativeColorFromCss(cs.color);
                    if (nativecs != null)
                    {
                        nativecs._alpha *= alpha;
                        radialstops.push(new _ColorStop(nativecs._toCss(), cs.stop));
                    }
                    else
                    {
                        throw new RuntimeError(ErrorCode._ColorUtility_buildColorByAlpha_UnknownColorType, new object[] { color });
                    }
                }
                return new _RadialGradientColor(radial.center, radial.radius, radial.focus, radial.focusRadius, radialstops);
            }
            else if (typeof(IPatternColor).IsAssignableFrom(color.GetType()))
            {
                return null;
            }
            else
            {
                throw new RuntimeError(ErrorCode._ColorUtility_buildColorByAlpha_UnknownColorType, new object[] { color });
            }
        }
        /// <summary>
        /// With a null alphaFactor the parsed color is only written back as CSS. Text that cannot
        /// be parsed gives null.
        /// </summary>
        public static string _toStringColor(string color, double? alphaFactor = null)
        {
            var nativecolor = _NativeColorFactory._buildNativeColorFromCss(color);
            if (nativecolor != null)
            {
                if (alphaFactor != null)
                {
                    nativecolor._alpha = nativecolor._alpha * _Utility._toNonNullNumber(alphaFactor, 1);
                }
                return nativecolor._toCss();
            }
            return null;
        }
        public static string? _toCssString(IColor? color)
        {
            if (color != null)
            {
                if (typeof(ICssColor).IsAssignableFrom(color.GetType()))
                {
                    return ((ICssColor)color).color;
                }
                if (typeof(ILinearGradientColor).IsAssignableFrom(color.GetType()))
                {
                    var linear = (ILinearGradientColor)color;
                    // Only object-bounding-box gradients map to CSS, since their coordinates are
                    // fractions of the shape. Other unit modes give null.
                    if (linear.gradientUnits != Options.GradientUnits.ObjectBoundingBox)
                    {
                        return null;
                    }
                    var digits = 3;
                    // The x1, y1, x2, y2 endpoints are turned into one angle, which is written
                    // with three decimals.
                    double degree = _GradientColorUtility._position2degree(new List<double>
                    {
                        linear.x1, linear.y1, linear.x2, linear.y2,
                    });
                    var stops = _buildStringStops(linear.colorStops);
                    return $"linear-gradient({degree.toFixed(digits)}deg, {stops})";
                }
                if (typeof(IRadialGradientColor).IsAssignableFrom(color.GetType()))
                {
                    var radial = (IRadialGradientColor)color;
                    var stops = _buildStringStops(radial.colorStops);
                    // When no size keyword matches, _buildResult gives null, and the interpolation
                    // writes it as empty text before "at".
                    var shape = _buildResult(radial.center, radial.radius);
                    var size = _buildResult2(radial.center);
                    return $"radial-gradient({shape} at {size}, {stops})";
                }
            }
            return null;
        }
        /// <summary>
        /// Writes each stop as its color and its 0..1 offset scaled to a percent, joined by ", ".
        /// For example, red at 0.5 and blue at 1 give "red 50%, blue 100%". An empty list gives "".
        /// </summary>
        static string _buildStringStops(List<IColorStop> stops)
        {
            var result = "";
            var count = stops.Count;
            for (int i = 0; i < count; i += 1)
            {
                var c = stops.get(i).color;
                var p = $"{(stops.get(i).stop * 100).toString()}%";
                result += $"{c} {p}";
                if (i != count - 1)
                {
                    result += ", ";
                }
            }
            return result;
        }
        /// <summary>
        /// Maps a radius, in fractions of the box, to a CSS size keyword for a center a. r and x
        /// are the larger distances from the center to a box edge along each axis.
        /// </summary>
        static string? _buildResult(IPoint a, double b)
        {
            var r = a.x > 1 - a.x ? a.x : 1 - a.x;
            var x = a.y > 1 - a.y ? a.y : 1 - a.y;
            // For example, with center (0.25, 0.5), r is 0.75 and x is 0.5, so a radius of 0.75
            // gives "farthest-side".
            if (_equal(b, r > x ? r : x))
            {
                return "farthest-side";
            }
            // For the same center, o is sqrt(0.5625 + 0.25), about 0.901.
            var o = Math.sqrt(r * r + x * x);
            if (_equal(b, o))
            {
                return "farthest-corner";
            }
            // s is the smaller of the near-edge distances, here min(0.25, 0.5) = 0.25.
            var s = Math.min(1 - r, 1 - x);
            if (_equal(b, s))
            {
                return "closest-corner";
            }
            // p is here sqrt(0.0625 + 0.25), about 0.559. A radius equal to none of these gives
            // null.
            var p = Math.sqrt((1 - r) * (1 - r) + (1 - x) * (1 - x));
            if (_equal(b, p))
            {
                return "closest-side";
            }
            return null;
        }
        /// <summary>
        /// Writes the center as percents, so (0.25, 0.75) gives "25% 75%". Only an exact 50/50
        /// gives the "center" keyword.
        /// </summary>
        static string _buildResult2(IPoint a)
        {
            var p = a.x * 100;
            var u = a.y * 100;
            if (u == 50 && p == 50)
            {
                return "center";
            }
            else
            {
                return $"{p.toString()}% {u.toString()}%";
            }
        }
        /// <summary>
        /// The tolerance of 1e-8 lets a stored radius match a computed square root despite
        /// floating-point rounding.
        /// </summary>
        static bool _equal(double a, double b)
        {
            var e = 1e-8;
            return Math.abs(a - b) < e;
        }
    }
}
