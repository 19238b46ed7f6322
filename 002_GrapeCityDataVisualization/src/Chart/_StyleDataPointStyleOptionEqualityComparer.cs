/*
 * Compares two data point styles by fill and stroke colour, opacities, dash pattern, stroke width,
 * quadrangle style, line style and alt style, delegating colours and nested styles to their own
 * comparers.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StyleDataPointStyleOptionEqualityComparer : IEqualityComparer<IDataPointStyleOption>
    {
        public static readonly _StyleDataPointStyleOptionEqualityComparer _styleDataPointStyleOptionEqualityComparer
            = new _StyleDataPointStyleOptionEqualityComparer();
        public bool _equalsWith(IDataPointStyleOption a, IDataPointStyleOption b)
        {
            // Because && binds tighter than ||, the styles are equal either when they are the same
            // reference or when every check holds. When only one side is null, the ?. operator
            // turns each of its members into null for comparison.
            return a == b
                || _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a?.fill, b?.fill)
                && _ColorOptionEqualityComparer._colorOptionEqualityComparer._equalsWith(a?.stroke, b?.stroke)
                && a?.fillOpacity == b?.fillOpacity
                && a?.strokeOpacity == b?.strokeOpacity
                && a?.strokeDasharray == b?.strokeDasharray
                && a?.strokeWidth == b?.strokeWidth
                && _QuadrangleStyleOptionEqualityComparer._quadrangleOptionEqualityComparer._equalsWith(a?.quadrangleStyle, b?.quadrangleStyle)
                && _StyleOptionExtension._isStyleOptionEquals(a?.lineStyle, b?.lineStyle)
                && _StyleOptionExtension._isStyleOptionEquals(a?.altStyle, b?.altStyle);
        }
    }
}
