/*
 * Compares two quadrangle styles first as general styles and then border by border, returning
 * false at the first difference.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleStyleOptionEqualityComparer : IEqualityComparer<IQuadrangleStyleOption>
    {
        public static readonly _QuadrangleStyleOptionEqualityComparer _quadrangleOptionEqualityComparer = new _QuadrangleStyleOptionEqualityComparer();
        
        public bool _equalsWith(IQuadrangleStyleOption a, IQuadrangleStyleOption b)
        {
            if (ReferenceEquals(a, b)) return true;

            // Each border local is null when its style is null, so a case where only one side is
            // null still reaches the helpers instead of ending the check.
            var leftBorderA = a != null && a.leftBorder != null ? a.leftBorder : null;
            var leftBorderB = b != null && b.leftBorder != null ? b.leftBorder : null;

            var rightBorderA = a != null && a.rightBorder != null ? a.rightBorder : null;
            var rightBorderB = b != null && b.rightBorder != null ? b.rightBorder : null;

            var topBorderA = a != null && a.topBorder != null ? a.topBorder : null;
            var topBorderB = b != null && b.topBorder != null ? b.topBorder : null;

            var bottomBorderA = a != null && a.bottomBorder != null ? a.bottomBorder : null;
            var bottomBorderB = b != null && b.bottomBorder != null ? b.bottomBorder : null;

            // a and b are passed in whole, even if one is null. The four borders are then compared
            // with _isStyleOptionLineEquals in the order left, right, top, bottom, without any
            // base style.
            if (!_StyleOptionExtension._isStyleOptionEquals(a, b)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineEquals(leftBorderA, leftBorderB)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineEquals(rightBorderA, rightBorderB)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineEquals(topBorderA, topBorderB)) return false;
            return _StyleOptionExtension._isStyleOptionLineEquals(bottomBorderA, bottomBorderB);
        }
    }
}
