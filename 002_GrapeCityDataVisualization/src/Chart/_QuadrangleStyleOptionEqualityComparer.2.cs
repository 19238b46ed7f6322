/*
 * Decides whether two quadrangle style options match, first on their general style settings and
 * then on each of their four border lines, and offers one shared static instance for reuse.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _QuadrangleStyleOptionEqualityComparer : IEqualityComparer<GrapeCity.DataVisualization.Options.IQuadrangleStyleOption>
    {
        public static readonly _QuadrangleStyleOptionEqualityComparer _quadrangleOptionEqualityComparer =
                                    new _QuadrangleStyleOptionEqualityComparer();
        public bool _equalsWith(GrapeCity.DataVisualization.Options.IQuadrangleStyleOption a, GrapeCity.DataVisualization.Options.IQuadrangleStyleOption b)
        {
            // The same instance, or two nulls, counts as equal without reading any field.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // The null-conditional reads give a null border when its owning option is null, so the
            // border checks receive null instead of throwing.
            var _a_LeftBorder = a?.leftBorder;
            var _b_LeftBorder = b?.leftBorder;
            var _a_RightBorder = a?.rightBorder;
            var _b_RightBorder = b?.rightBorder;
            var _a_TopBorder = a?.topBorder;
            var _b_TopBorder = b?.topBorder;
            var _a_BottomBorder = a?.bottomBorder;
            var _b_BottomBorder = b?.bottomBorder;
            // Checks stop at the first mismatch, in this order: general style, then the left,
            // right, top and bottom borders.
            return
                _StyleOptionExtension._isStyleOptionEquals(a, b)
                && _StyleOptionExtension._isStyleOptionLineEquals(_a_LeftBorder, _b_LeftBorder)
                && _StyleOptionExtension._isStyleOptionLineEquals(_a_RightBorder, _b_RightBorder)
                && _StyleOptionExtension._isStyleOptionLineEquals(_a_TopBorder, _b_TopBorder)
                && _StyleOptionExtension._isStyleOptionLineEquals(_a_BottomBorder, _b_BottomBorder);
        }
    }
}
