/*
 * Decides whether two styles draw the same stroke by comparing only stroke opacity, stroke color,
 * width and dash pattern, so styles that differ only in fill or fonts still match.
 */
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
    public class _StrokeStyleEqualityComparer : IEqualityComparer<IStyle>
    {
        public bool _equalsWith(IStyle a, IStyle b)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            if (a == b) return true;
            // Nullable numbers match when both are null, and the colors are compared through the
            // shared color comparer.
            return a.strokeOpacity == b.strokeOpacity &&
                _ColorEqualityComparer._colorEqualityComparer._equalsWith(a.stroke, b.stroke) &&
                a.strokeWidth == b.strokeWidth &&
                a.strokeDasharray == b.strokeDasharray;
        }
        public static readonly _StrokeStyleEqualityComparer _strokeStyleEqualityComparer = new _StrokeStyleEqualityComparer();
    }
}
