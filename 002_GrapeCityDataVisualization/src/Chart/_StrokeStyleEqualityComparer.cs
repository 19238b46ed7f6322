/*
 * Decides whether two styles draw the same stroke by comparing only stroke opacity, colour, width
 * and dash array, and ignores every other style property.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StrokeStyleEqualityComparer : IEqualityComparer<IStyle>
    {
        public static readonly _StrokeStyleEqualityComparer _strokeStyleEqualityComparer = new _StrokeStyleEqualityComparer();

        public bool _equalsWith(IStyle? a, IStyle? b)
        {
            // Two nulls count as equal and one null as unequal. A shared instance returns true
            // before any property is read.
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

            if (a.strokeOpacity != b.strokeOpacity)
            {
                return false;
            }

            if (!_ColorEqualityComparer._colorEqualityComparer._equalsWith(a.stroke, b.stroke))
            {
                return false;
            }

            if (a.strokeWidth != b.strokeWidth)
            {
                return false;
            }

            return a.strokeDasharray == b.strokeDasharray;
        }
    }
}
