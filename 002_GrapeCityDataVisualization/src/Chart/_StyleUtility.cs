/*
 * Builds, merges, clears and rescales chart style objects that implement IStyle, whose fields fall
 * into a fill-and-stroke group and a text group. The _build methods create a new _Style and set
 * only the arguments that are non-null, wrapping fill and stroke strings in _CssColor. The _apply
 * methods overlay a source's non-null fields onto a target, so calling them in sequence lets later
 * sources win, while _copyAllStyle overwrites every field, nulls included. The _clear methods null
 * out one group or both, and _isEmptyStyle inspects only the fill-and-stroke group.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleUtility
    {
        /**
         * valueを数値型に変換して、scaleを乗算した上で文字列に変換する
         * @param value 変換対象
         * @param scale 乗算するscale
         */
        public static string _scaleVisualValue(string value, double scale)
        {
            // parseFloat reads the leading number and ignores the trailing unit, so "12px" gives
            // 12, while a value such as "auto" gives NaN.
            double n = Functions.parseFloat(value);
            // The unit is taken even when parsing failed, but in that case it is not used.
            string unit = _getUnit(value);
            if (!Functions.isNaN(n))
            {
                // The unit is appended unchanged, so "12px" with scale 1.5 becomes 18 followed by
                // "px".
                return ((n * scale).toString()) + unit;
            }
            // Non-numeric input is returned as given rather than scaled.
            return value;
        }

        /// <summary>
        /// Returns the text after the number, or an empty string when the value has no such suffix.
        /// </summary>
        private static string _getUnit(string value)
        {
            // The match starts at the first character that is neither a digit nor a dot and must
            // reach the end: "12px" matches at index 2 and gives "px", "50%" gives "%", and
            // "1.5em" gives "em". For "-5px" the minus sign cannot begin a match because the digit
            // after it blocks the path to the end, so the match still starts at "p". A bare "12"
            // has no match.
            RegExp regExp = new RegExp("[^\\d\\.][a-z%]*[^\\d\\.]*$", "");
            RegExpArray match = regExp.exec(value);
            if (match != null)
            {
                // Everything from the match position to the end of the string is the unit.
                return StringExtension.substring(value, match.index);
            }
            return "";
        }

        public static bool _isEmptyStyle(IStyle style)
        {
            if (style == null)
            {
                return true;
            }
            // Only the fill and stroke fields are checked, so a style that sets nothing but font
            // or text fields still counts as empty.
            return (style.fillOpacity == null) &&
                (style.fill == null) &&
                (style.strokeOpacity == null) &&
                (style.stroke == null) &&
                (style.strokeWidth == null) &&
                (style.strokeDasharray == null) &&
                (style.scalingStroke == null);
        }

        /// <summary>
        /// Any argument left null leaves the matching field as _Style initialises it, and text
        /// fields are never set here.
        /// </summary>
        public static IStyle _buildStyle(double? fillOpacity = null, string fill = null, double? strokeOpacity = null, string stroke = null, double? strokeWidth = null, string strokeDasharray = null, bool? scalingStroke = null)
        {
            IStyle style = new _Style();

            if (fillOpacity != null)
            {
                style.fillOpacity = fillOpacity;
            }
            if (fill != null)
            {
                // Fill and stroke arrive as CSS color strings and are stored as _CssColor objects,
                // not as raw strings.
                style.fill = new _CssColor(fill);
            }
            if (strokeOpacity != null)
            {
                style.strokeOpacity = strokeOpacity;
            }
            if (stroke != null)
            {
                style.stroke = new _CssColor(stroke);
            }
            if (strokeWidth != null)
            {
                style.strokeWidth = strokeWidth;
            }
            if (strokeDasharray != null)
            {
                style.strokeDasharray = strokeDasharray;
            }
            if (scalingStroke != null)
            {
                style.scalingStroke = scalingStroke;
            }

            return style;
        }

        /// <summary>
        /// The stroke-only counterpart of _buildStyle, so fill fields are not set.
        /// </summary>
        public static IStyle _buildStrokeStyle(double? strokeOpacity = null, string stroke = null, double? strokeWidth = null, string strokeDasharray = null, bool? scalingStroke = null)
        {
            IStyle style = new _Style();

            if (strokeOpacity != null)
            {
                style.strokeOpacity = strokeOpacity;
            }
            if (stroke != null)
            {
                style.stroke = new _CssColor(stroke);
            }
            if (strokeWidth != null)
            {
                style.strokeWidth = strokeWidth;
            }
            if (strokeDasharray != null)
            {
                style.strokeDasharray = strokeDasharray;
            }
            if (scalingStroke != null)
            {
                style.scalingStroke = scalingStroke;
            }

            return style;
        }

        /// <summary>
        /// Sets only fill and fill opacity, with the fill string wrapped in _CssColor.
        /// </summary>
        public static IStyle _buildFillStyle(double? fillOpacity = null, string fill = null)
        {
            IStyle style = new _Style();

            if (fillOpacity != null)
            {
                style.fillOpacity = fillOpacity;
            }
            if (fill != null)
            {
                style.fill = new _CssColor(fill);
            }

            return style;
        }

        /// <summary>
        /// Unlike fill and stroke, textFill is stored as a plain string, and fontWeight and the
        /// text decorations cannot be set here.
        /// </summary>
        public static IStyle _buildTextStyle(string fontFamily = null, FontStyle? fontStyle = null, string fontSize = null, string textFill = null)
        {
            IStyle style = new _Style();

            if (fontFamily != null)
            {
                style.fontFamily = fontFamily;
            }
            if (fontStyle != null)
            {
                style.fontStyle = fontStyle;
            }
            if (fontSize != null)
            {
                style.fontSize = fontSize;
            }
            if (textFill != null)
            {
                style.textFill = textFill;
            }

            return style;
        }

        /// <summary>
        /// Nulls every field in both groups, making it the union of _clearStyle and
        /// _clearTextStyle; a null style is ignored.
        /// </summary>
        public static void _clearAllStyle(IStyle style)
        {
            if (style == null)
            {
                return;
            }

            style.fillOpacity = null;
            style.fill = null;
            style.strokeOpacity = null;
            style.stroke = null;
            style.strokeWidth = null;
            style.strokeDasharray = null;
            style.scalingStroke = null;
            style.fontFamily = null;
            style.fontStyle = null;
            style.fontSize = null;
            style.fontWeight = null;
            style.textFill = null;
            style.textOpacity = null;
            style.textLineThrough = null;
            style.textOverline = null;
            style.textUnderline = null;
            style.textWritingMode = null;
        }

        /// <summary>
        /// Text fields are left untouched, so fonts survive while fill and stroke are reset.
        /// </summary>
        public static void _clearStyle(IStyle style)
        {
            if (style == null)
            {
                return;
            }

            style.fillOpacity = null;
            style.fill = null;
            style.strokeOpacity = null;
            style.stroke = null;
            style.strokeWidth = null;
            style.strokeDasharray = null;
            style.scalingStroke = null;
        }

        /// <summary>
        /// Fill and stroke fields are left untouched.
        /// </summary>
        public static void _clearTextStyle(IStyle style)
        {
            if (style == null)
            {
                return;
            }

            style.fontFamily = null;
            style.fontStyle = null;
            style.fontSize = null;
            style.fontWeight = null;
            style.textFill = null;
            style.textOpacity = null;
            style.textLineThrough = null;
            style.textOverline = null;
            style.textUnderline = null;
            style.textWritingMode = null;
        }

        /// <summary>
        /// Copies only the fill and stroke fields the source actually sets, so fields the source
        /// leaves null keep the target's values. A null source does nothing, but the target is
        /// written without a check and must not be null.
        /// </summary>
        public static void _applyStyle(IStyle style, IStyle source)
        {
            if (source == null)
            {
                return;
            }
            if (source.fillOpacity != null)
            {
                style.fillOpacity = source.fillOpacity;
            }
            if (source.fill != null)
            {
                style.fill = source.fill;
            }
            if (source.strokeOpacity != null)
            {
                style.strokeOpacity = source.strokeOpacity;
            }
            if (source.stroke != null)
            {
                style.stroke = source.stroke;
            }
            if (source.strokeWidth != null)
            {
                style.strokeWidth = source.strokeWidth;
            }
            if (source.strokeDasharray != null)
            {
                style.strokeDasharray = source.strokeDasharray;
            }
            if (source.scalingStroke != null)
            {
                style.scalingStroke = source.scalingStroke;
            }
        }

        /// <summary>
        /// Same overlay rule as _applyStyle, extended to every text field.
        /// </summary>
        public static void _applyAllStyle(IStyle style, IStyle source)
        {
            if (source == null)
            {
                return;
            }
            if (source.fillOpacity != null)
            {
                style.fillOpacity = source.fillOpacity;
            }
            if (source.fill != null)
            {
                style.fill = source.fill;
            }
            if (source.strokeOpacity != null)
            {
                style.strokeOpacity = source.strokeOpacity;
            }
            if (source.stroke != null)
            {
                style.stroke = source.stroke;
            }
            if (source.strokeWidth != null)
            {
                style.strokeWidth = source.strokeWidth;
            }
            if (source.strokeDasharray != null)
            {
                style.strokeDasharray = source.strokeDasharray;
            }
            if (source.scalingStroke != null)
            {
                style.scalingStroke = source.scalingStroke;
            }
            if (source.fontFamily != null)
            {
                style.fontFamily = source.fontFamily;
            }
            if (source.fontSize != null)
            {
                style.fontSize = source.fontSize;
            }
            if (source.fontWeight != null)
            {
                style.fontWeight = source.fontWeight;
            }
            if (source.fontStyle != null)
            {
                // fontStyle is not assigned directly but passed through
                // _EnumExtension._toNonNullEnum with FontStyle.Normal as the fallback argument.
                style.fontStyle = _EnumExtension._toNonNullEnum<FontStyle>(source.fontStyle, FontStyle.Normal);
            }
            if (source.textOpacity != null)
            {
                style.textOpacity = source.textOpacity;
            }
            if (source.textFill != null)
            {
                style.textFill = source.textFill;
            }
            if (source.textOverline != null)
            {
                style.textOverline = source.textOverline;
            }
            if (source.textLineThrough != null)
            {
                style.textLineThrough = source.textLineThrough;
            }
            if (source.textUnderline != null)
            {
                style.textUnderline = source.textUnderline;
            }
            if (source.textWritingMode != null)
            {
                style.textWritingMode = source.textWritingMode;
            }
        }

        /// <summary>
        /// Overlays only the stroke fields, leaving fill and text fields of the target alone.
        /// </summary>
        public static void _applyStrokeStyle(IStyle style, IStyle source)
        {
            if (source == null)
            {
                return;
            }
            if (source.strokeOpacity != null)
            {
                style.strokeOpacity = source.strokeOpacity;
            }
            if (source.stroke != null)
            {
                style.stroke = source.stroke;
            }
            if (source.strokeWidth != null)
            {
                style.strokeWidth = source.strokeWidth;
            }
            if (source.strokeDasharray != null)
            {
                style.strokeDasharray = source.strokeDasharray;
            }
            if (source.scalingStroke != null)
            {
                style.scalingStroke = source.scalingStroke;
            }
        }

        /// <summary>
        /// Overlays only fill and fill opacity.
        /// </summary>
        public static void _applyFillStyle(IStyle style, IStyle source)
        {
            if (source == null)
            {
                return;
            }
            if (source.fillOpacity != null)
            {
                style.fillOpacity = source.fillOpacity;
            }
            if (source.fill != null)
            {
                style.fill = source.fill;
            }
        }

        /// <summary>
        /// A null color keeps the target's current stroke instead of clearing it.
        /// </summary>
        public static void _applyStroke(IStyle style, IColor color)
        {
            if (color != null)
            {
                style.stroke = color;
            }
        }

        /// <summary>
        /// A null color keeps the target's current fill instead of clearing it.
        /// </summary>
        public static void _applyFill(IStyle style, IColor color)
        {
            if (color != null)
            {
                style.fill = color;
            }
        }

        /// <summary>
        /// Reduces an IColor to the single string that textFill holds. A CSS color gives its own
        /// string, and a gradient gives the color of its first stop. Any other IColor type, or a
        /// null color, leaves textFill unchanged.
        /// </summary>
        public static void _applyTextFill(IStyle style, IColor color)
        {
            if (color == null)
            {
                return;
            }
            // The type checks run in order, so a color matching several interfaces is handled by
            // the first one that matches.
            if (color is ICssColor)
            {
                style.textFill = ((ICssColor)color).color;
                return;
            }

            if (color is ILinearGradientColor)
            {
                ILinearGradientColor v = (ILinearGradientColor)color;
                // A gradient with no stops has no color to take, so textFill keeps its previous
                // value.
                if (v.colorStops.Count > 0)
                {
                    style.textFill = ArrayExtension.@get<IColorStop>(v.colorStops, 0).color;
                }
                return;
            }
            if (color is IRadialGradientColor)
            {
                IRadialGradientColor v = (IRadialGradientColor)color;
                if (v.colorStops.Count > 0)
                {
                    style.textFill = ArrayExtension.@get<IColorStop>(v.colorStops, 0).color;
                }
                return;
            }
        }

        /// <summary>
        /// Unlike the _apply methods, every field is assigned even when the source holds null, so
        /// the target ends up matching the source in both groups. A null source leaves the target
        /// as it was.
        /// </summary>
        public static void _copyAllStyle(IStyle style, IStyle source)
        {
            if (source == null)
            {
                return;
            }
            style.fillOpacity = source.fillOpacity;
            style.fill = source.fill;
            style.strokeOpacity = source.strokeOpacity;
            style.stroke = source.stroke;
            style.strokeWidth = source.strokeWidth;
            style.strokeDasharray = source.strokeDasharray;
            style.scalingStroke = source.scalingStroke;
            style.fontFamily = source.fontFamily;
            style.fontStyle = source.fontStyle;
            style.fontSize = source.fontSize;
            style.fontWeight = source.fontWeight;
            style.textFill = source.textFill;
            style.textOpacity = source.textOpacity;
            style.textLineThrough = source.textLineThrough;
            style.textOverline = source.textOverline;
            style.textUnderline = source.textUnderline;
            style.textWritingMode = source.textWritingMode;
        }
    }
}
