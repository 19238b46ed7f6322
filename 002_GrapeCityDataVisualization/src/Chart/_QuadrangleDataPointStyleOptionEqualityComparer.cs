/*
 * Compares two data point styles as quadrangles. Each point's quadrangle style is merged onto a
 * copy of the point, and every border is then judged against that merged base. Points without a
 * quadrangle style serve as their own base. A single shared non-null quadrangle style makes the
 * points equal at once.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleDataPointStyleOptionEqualityComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _QuadrangleDataPointStyleOptionEqualityComparer _quadrangleDataPointStyleOptionEqualityComparer = 
            new _QuadrangleDataPointStyleOptionEqualityComparer();

        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            if (ReferenceEquals(a, b)) return true;

            var quadrangleStyleOptionA = a != null ? a.quadrangleStyle : null;
            var quadrangleStyleOptionB = b != null ? b.quadrangleStyle : null;
            // Both quadrangle styles being null does not end here, so the points' other fields are
            // still compared in that case.
            if (quadrangleStyleOptionA != null && ReferenceEquals(quadrangleStyleOptionA, quadrangleStyleOptionB)) return true;

            // With no quadrangle style, or a null point, the point itself is the base style and
            // nothing is merged.
            IStyleOption styleA = a;
            if (quadrangleStyleOptionA != null && a != null) 
            {
                // The merge targets the result of _cloneOf rather than a, so the caller's point
                // object is not the one being merged into.
                styleA = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(a);
                _StyleOptionExtension._mergeStyleOption(styleA, quadrangleStyleOptionA);
            }
            IStyleOption styleB = b;
            if (quadrangleStyleOptionB != null && b != null)
            {
                styleB = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(b);
                _StyleOptionExtension._mergeStyleOption(styleB, quadrangleStyleOptionB);
            }

            // Missing quadrangle styles yield null borders, which are still passed to the helper
            // together with the base styles.
            var leftBorderA = quadrangleStyleOptionA != null ? quadrangleStyleOptionA.leftBorder : null;
            var leftBorderB = quadrangleStyleOptionB != null ? quadrangleStyleOptionB.leftBorder : null;

            var rightBorderA = quadrangleStyleOptionA != null ? quadrangleStyleOptionA.rightBorder : null;
            var rightBorderB = quadrangleStyleOptionB != null ? quadrangleStyleOptionB.rightBorder : null;

            var topBorderA = quadrangleStyleOptionA != null ? quadrangleStyleOptionA.topBorder : null;
            var topBorderB = quadrangleStyleOptionB != null ? quadrangleStyleOptionB.topBorder : null;

            var bottomBorderA = quadrangleStyleOptionA != null ? quadrangleStyleOptionA.bottomBorder : null;
            var bottomBorderB = quadrangleStyleOptionB != null ? quadrangleStyleOptionB.bottomBorder : null;

            // Borders are checked left, right, top, bottom against the merged bases. Only when all
            // four match are the merged base styles themselves compared.
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(leftBorderA, leftBorderB, styleA, styleB)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(rightBorderA, rightBorderB, styleA, styleB)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(topBorderA, topBorderB, styleA, styleB)) return false;
            if (!_StyleOptionExtension._isStyleOptionLineWithBaseStyleEquals(bottomBorderA, bottomBorderB, styleA, styleB)) return false;
            return _StyleOptionExtension._isStyleOptionEquals(styleA, styleB);
        }
    }
}
