/*
 * Compares two styles by value: first for nulls, then for the same reference, then property by
 * property. Fill and stroke colors are handed to the shared color comparer. A single shared
 * instance is exposed through the static field.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public  class _StyleEqualityComparer : IEqualityComparer<IStyle>
    {
        public static readonly _StyleEqualityComparer _styleEqualityComparer = new _StyleEqualityComparer();

        /// <summary>
        /// Two nulls count as equal and one null as unequal. The same reference returns true before
        /// any property is read.
        /// </summary>
        public bool _equalsWith(IStyle a, IStyle b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a == b)
            {
                return true;
            }
            // Every listed property must match. Fill and stroke go through the color comparer and
            // the rest use ==, so a single difference, such as strokeWidth 1 against 2, gives
            // false.
            if (a.fillOpacity == b.fillOpacity &&
                _ColorEqualityComparer._colorEqualityComparer._equalsWith(a.fill, b.fill) &&
                a.strokeOpacity == b.strokeOpacity &&
                _ColorEqualityComparer._colorEqualityComparer._equalsWith(a.stroke, b.stroke) &&
                a.strokeWidth == b.strokeWidth &&
                a.strokeDasharray == b.strokeDasharray &&
                a.scalingStroke == b.scalingStroke &&
                a.fontFamily == b.fontFamily &&
                a.fontSize == b.fontSize &&
                a.fontWeight == b.fontWeight &&
                a.fontStyle == b.fontStyle &&
                a.textOpacity == b.textOpacity &&
                a.textFill == b.textFill &&
                a.textOverline == b.textOverline &&
                a.textLineThrough == b.textLineThrough &&
                a.textUnderline == b.textUnderline &&
                a.textWritingMode == b.textWritingMode)
            {
                return true;
            }
            return false;
        }
    }
}
