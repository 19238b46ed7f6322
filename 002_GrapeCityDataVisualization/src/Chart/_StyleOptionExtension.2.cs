/*
 * Merges and compares chart style options that carry fill and stroke settings. The two merge
 * methods copy each value the source has set onto the destination and leave unset values alone.
 * _mergeStyleOption hands destinations that implement IInternalStyleOption to
 * _mergeToInternalStyleOption, so those destinations are written through their _set methods. Fill
 * and stroke colors pass through _cloneOf before being stored. The three comparison methods read
 * both sides with null-tolerant access, then compare the full style, only its stroke fields, or
 * its stroke fields with each missing value filled in from a per-side base style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _StyleOptionExtension
    {
        /// <summary>
        /// A null on either side does nothing. Example: a src with strokeWidth 1 and no fill sets
        /// dst.strokeWidth to 1 and keeps dst.fill as it was.
        /// </summary>
        public static void _mergeStyleOption(IStyleOption? dst, IStyleOption? src)
        {
            if (dst == null || src == null)
            {
                return;
            }
            // The return after the internal path keeps the values from being assigned a second
            // time through the public setters below.
            if (dst is IInternalStyleOption)
            {
                _mergeToInternalStyleOption(dst as IInternalStyleOption, src);
                return;
            }
            if (src.strokeOpacity.HasValue)
            {
                dst.strokeOpacity = src.strokeOpacity;
            }
            if (src.fill != null)
            {
                dst.fill = _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.fill);
            }
            if (src.fillOpacity.HasValue)
            {
                dst.fillOpacity = src.fillOpacity;
            }
            if (src.stroke != null)
            {
                dst.stroke = _ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.stroke);
            }
            if (src.strokeWidth.HasValue)
            {
                dst.strokeWidth = src.strokeWidth;
            }
            if (src.strokeDasharray != null)
            {
                dst.strokeDasharray = src.strokeDasharray;
            }
        }
        /// <summary>
        /// Uses the same per-field rule as _mergeStyleOption, but each set value goes through the
        /// matching _set method of the internal option instead of a property setter.
        /// </summary>
        public static void _mergeToInternalStyleOption(IInternalStyleOption? dst, IStyleOption? src)
        {
            if (dst == null || src == null)
            {
                return;
            }
            if (src.strokeOpacity.HasValue)
            {
                dst._setStrokeOpacity(src.strokeOpacity);
            }
            if (src.fill != null)
            {
                dst._setFill(_ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.fill));
            }
            if (src.fillOpacity.HasValue)
            {
                dst._setFillOpacity(src.fillOpacity);
            }
            if (src.stroke != null)
            {
                dst._setStroke(_ColorOptionCloneMarker._colorOptionCloneMarker._cloneOf(src.stroke));
            }
            if (src.strokeWidth.HasValue)
            {
                dst._setStrokeWidth(src.strokeWidth);
            }
            if (src.strokeDasharray != null)
            {
                dst._setStrokeDasharray(src.strokeDasharray);
            }
        }
        public static bool _isStyleOptionEquals(IStyleOption? a, IStyleOption? b)
        {
            // The same reference, or both sides null, short-circuits to true. When only one side
            // is null, every value on that side reads as null, so it can match a style whose
            // fields are all unset.
            if (a == b)
            {
                return true;
            }
            IColorOption aFill = a?.fill;
            IColorOption bFill = b?.fill;
            IColorOption aStroke = a?.stroke;
            IColorOption bStroke = b?.stroke;
            double? aFillOpacity = a?.fillOpacity;
            double? bFillOpacity = b?.fillOpacity;
            double? aStrokeOpacity = a?.strokeOpacity;
            double? bStrokeOpacity = b?.strokeOpacity;
            string aDasharray = a?.strokeDasharray;
            string bDasharray = b?.strokeDasharray;
            double? aStrokeWidth = a?.strokeWidth;
            double? bStrokeWidth = b?.strokeWidth;
            // The nullable opacities compare with lifted ==, so null equals null and null never
            // equals a number.
            return aFillOpacity == bFillOpacity
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aFill, bFill)
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke)
                && aDasharray == bDasharray
                && aStrokeOpacity == bStrokeOpacity
                && _NumberEqualityComparer._numberEqualityComparer._equalsWith(aStrokeWidth, bStrokeWidth);
        }

        /// <summary>
        /// Only stroke-related fields are compared, so fill and fillOpacity are ignored and two
        /// styles that differ only in fill count as equal.
        /// </summary>
        public static bool _isStyleOptionLineEquals(IStyleOption? a, IStyleOption? b)
        {
            if (a == b)
            {
                return true;
            }
            IColorOption aStroke = a?.stroke;
            IColorOption bStroke = b?.stroke;
            double? aStrokeOpacity = a?.strokeOpacity;
            double? bStrokeOpacity = b?.strokeOpacity;
            string aDasharray = a?.strokeDasharray;
            string bDasharray = b?.strokeDasharray;
            double? aStrokeWidth = a?.strokeWidth;
            double? bStrokeWidth = b?.strokeWidth;
            return _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke)
                && aDasharray == bDasharray
                && aStrokeOpacity == bStrokeOpacity
                && _NumberEqualityComparer._numberEqualityComparer._equalsWith(aStrokeWidth, bStrokeWidth);
        }
        public static bool _isStyleOptionLineWithBaseStyleEquals(IStyleOption? a, IStyleOption? b, IStyleOption? aBaseStyle, IStyleOption? bBaseStyle)
        {
            if (a == b)
            {
                return true;
            }
            // Each side's own value wins when it is set; otherwise that side's base style supplies
            // it. Example: a.strokeWidth unset with aBaseStyle.strokeWidth 2, against
            // b.strokeWidth 2, gives 2 on both sides.
            IColorOption aStroke = (a != null && a.stroke != null) ? a.stroke : aBaseStyle?.stroke;
            IColorOption bStroke = (b != null && b.stroke != null) ? b.stroke : bBaseStyle?.stroke;
            double? aStrokeOpacity = (a != null && a.strokeOpacity.HasValue) ? a.strokeOpacity : aBaseStyle?.strokeOpacity;
            double? bStrokeOpacity = (b != null && b.strokeOpacity.HasValue) ? b.strokeOpacity : bBaseStyle?.strokeOpacity;
            string aDasharray = (a != null && a.strokeDasharray != null) ? a.strokeDasharray : aBaseStyle?.strokeDasharray;
            string bDasharray = (b != null && b.strokeDasharray != null) ? b.strokeDasharray : bBaseStyle?.strokeDasharray;
            double? aStrokeWidth = (a != null && a.strokeWidth.HasValue) ? a.strokeWidth : aBaseStyle?.strokeWidth;
            double? bStrokeWidth = (b != null && b.strokeWidth.HasValue) ? b.strokeWidth : bBaseStyle?.strokeWidth;
            // Stroke width here is compared with plain nullable == rather than through
            // _numberEqualityComparer.
            return _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(aStroke, bStroke)
                && aDasharray == bDasharray
                && aStrokeOpacity == bStrokeOpacity
                && aStrokeWidth == bStrokeWidth;
        }
    }
}
