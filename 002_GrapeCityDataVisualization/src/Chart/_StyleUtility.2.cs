/*
 * Static helpers that build, clear, merge, copy and inspect chart IStyle objects, with no fields
 * and so no state shared between calls. Builders create a fresh _Style, set only the arguments
 * that are non-null, and wrap color strings in _CssColor. The apply methods merge a source into a
 * target, overwriting only the properties the source has set, while _copyAllStyle overwrites every
 * property, nulls included. Clear methods reset groups of properties to null: the seven shape
 * properties (fill and stroke), the ten text properties, or all of them. _scaleVisualValue
 * multiplies the numeric part of a length string and keeps its unit suffix.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleUtility
    {
        /// <summary>
        /// Parameters left out stay null on the result, so the returned style can be layered onto
        /// another with _applyStyle without overwriting anything it did not set. Text properties
        /// are never set here.
        /// </summary>
        public static IStyle _buildStyle(
            double? fillOpacity = null,
            string fill = null,
            double? strokeOpacity = null,
            string stroke = null,
            double? strokeWidth = null,
            string strokeDasharray = null,
            bool? scalingStroke = null)
        {
            _Style style = new _Style();
            if (fillOpacity != null)
            {
                style.fillOpacity = fillOpacity;
            }
            if (fill != null)
            {
                // The color string is handed to _CssColor as given; no parsing or checking happens
                // in this method.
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
        /// A null style is a no-op. This clears the union of what _clearStyle and _clearTextStyle
        /// clear, so a property added to IStyle must be added here as well as to one of those two.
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
            style.fontSize = null;
            style.fontWeight = null;
            style.fontStyle = null;
            style.textOpacity = null;
            style.textFill = null;
            style.textOverline = null;
            style.textLineThrough = null;
            style.textUnderline = null;
            style.textWritingMode = null;
        }

        /// <summary>
        /// Resets only the seven shape properties, the same set _isEmptyStyle checks, and leaves
        /// font and text settings as they were.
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
        /// Resets only the ten text properties, leaving fill and stroke untouched, so it can be
        /// combined with _clearStyle to get the effect of _clearAllStyle.
        /// </summary>
        public static void _clearTextStyle(IStyle style)
        {
            if (style == null)
            {
                return;
            }

            style.fontFamily = null;
            style.fontSize = null;
            style.fontWeight = null;
            style.fontStyle = null;
            style.textOpacity = null;
            style.textFill = null;
            style.textOverline = null;
            style.textLineThrough = null;
            style.textUnderline = null;
            style.textWritingMode = null;
        }

        /// <summary>
        /// Stroke-only counterpart of _buildStyle: fill and fill opacity on the result are always
        /// left null.
        /// </summary>
        public static IStyle _buildStrokeStyle(
            double? strokeOpacity = null,
            string stroke = null,
            double? strokeWidth = null,
            string strokeDasharray = null,
            bool? scalingStroke = null)
        {
            _Style style = new _Style();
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
        /// Fill-only counterpart of _buildStyle: every stroke property on the result is left null.
        /// </summary>
        public static IStyle _buildFillStyle(
            double? fillOpacity = null,
            string fill = null)
        {

            _Style style = new _Style();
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
        /// Merges shape properties: a null source is a no-op, but a non-null source needs a
        /// non-null target. Null properties in the source keep the target's value, so defaults
        /// should be applied before overrides. Example: target stroke red width 2, source width 3
        /// and no stroke gives red with width 3.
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
        /// Same merge rule as _applyStyle but over all seventeen properties, text included.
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
                // Unlike the other properties, fontStyle is not assigned directly; it goes through
                // _EnumExtension._toNonNullEnum with FontStyle.Normal passed as the fallback.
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
        /// Merges only the five stroke properties; fill and text settings on the target are never
        /// touched.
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
        /// Merges only fill and fill opacity, using the same skip-if-null rule.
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
        /// A null color leaves the existing stroke in place, so this cannot be used to remove a
        /// stroke; _clearStyle does that.
        /// </summary>
        public static void _applyStroke(IStyle style, IColor color)
        {
            if (color != null)
            {
                style.stroke = color;
            }
        }

        /// <summary>
        /// As with _applyStroke, a null color keeps the current fill rather than clearing it.
        /// </summary>
        public static void _applyFill(IStyle style, IColor color)
        {
            if (color != null)
            {
                style.fill = color;
            }
        }


        /// <summary>
        /// Unlike the apply methods, nulls are copied too, so afterwards the target matches the
        /// source on all seventeen properties, and fontStyle is copied without conversion. A null
        /// source leaves the target unchanged.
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
            style.fontSize = source.fontSize;
            style.fontWeight = source.fontWeight;
            style.fontStyle = source.fontStyle;
            style.textOpacity = source.textOpacity;
            style.textFill = source.textFill;
            style.textOverline = source.textOverline;
            style.textLineThrough = source.textLineThrough;
            style.textUnderline = source.textUnderline;
            style.textWritingMode = source.textWritingMode;
        }

        /// <summary>
        /// The number is read from the front of the string and the unit suffix from the end, then
        /// the scaled number and the suffix are joined. For "2px" with scale 1.5, if the parse
        /// yields 2 and the suffix is "px", the result is "3px". When the parse gives NaN the input
        /// comes back unchanged.
        /// </summary>
        public static string _scaleVisualValue(string value, double scale)
        {
            double scalingValue = Functions.parseFloat(value);
            string units = _getUnits(value);

            if (!Functions.isNaN(scalingValue))
            {
                return NumberExtension.toString(scalingValue * scale) + units;
            }

            return value;
        }

        private static string _getUnits(string value)
        {
            // Matches from the leftmost character that is neither digit nor dot, provided that
            // nothing after it up to the end is a digit or dot. For "2px" the match starts at
            // index 1 and gives "px"; for "12.5%" it gives "%"; for "-2px" the leading minus fails
            // because digits follow it, so "px" is found at index 2.
            RegExp rexp = new RegExp("[^\\d\\.][a-z%]*[^\\d\\.]*$");
            RegExpArray result = rexp.exec(value);

            // No match, as with a bare number such as "10", falls through to an empty suffix, so
            // the scaled number is returned without units.
            if (result != null)
            {
                return StringExtension.substring(value, result.index);
            }

            return "";
        }

        /// <summary>
        /// A null style counts as empty. Only the seven shape properties are checked, so a style
        /// that carries only font or text settings still reports empty.
        /// </summary>
        public static bool _isEmptyStyle(IStyle style)
        {

            if (style == null)
            {
                return true;
            }

            return style.fillOpacity == null &&
                style.fill == null &&
                style.strokeOpacity == null &&
                style.stroke == null &&
                style.strokeWidth == null &&
                style.strokeDasharray == null &&
                style.scalingStroke == null;
        }
    }
}
