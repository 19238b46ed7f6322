/*
 * Decides whether two legends options place and lay out their group the same way, stopping at the
 * first difference.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LegendsOptionEqualityComparer : IEqualityComparer<ILegendsOption>
    {
        public static readonly _LegendsOptionEqualityComparer _legendsOptionEqualityComparer = new _LegendsOptionEqualityComparer();

        public bool _equalsWith(ILegendsOption a, ILegendsOption b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;

            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.left, b.left)) return false;
            // Horizontal alignment only counts when a has no explicit left. For example, two
            // legends that both have left 10 but a different groupHAlign still compare equal. The
            // top and vertical alignment check below follows the same rule.
            if (a.left == null)
            {
                if (a.groupHAlign != b.groupHAlign) return false;
            }

            if (!_NumberEqualityComparer._numberEqualityComparer._equalsWith(a.top, b.top)) return false;
            if (a.top == null)
            {
                if (a.groupVAlign != b.groupVAlign) return false;
            }

            if (a.groupOrientation != b.groupOrientation) return false;

            return _PaddingOptionEqualityComparer._paddingOptionEqualityComparer._equalsWith(a.groupPadding, b.groupPadding);
        }
    }
}
