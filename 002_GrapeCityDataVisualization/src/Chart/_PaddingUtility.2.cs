/*
 * Builds a padding option from up to four optional side values, setting a pixel value only for
 * sides that are given.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _PaddingUtility
    {
        public static _PaddingOption _buildPadding(
     double? left = null,
     double? top = null,
     double? right = null,
     double? bottom = null)
        {
            // Sides left null are never assigned, so they keep whatever this constructor sets.
            var opt = new _PaddingOption(null, null);
            if (left != null)
            {
                // For example, left = 8 becomes an 8-pixel value.
                opt.left = _ValueOptionExtension._pixelValueOption(left.Value, null);
            }
            if (top != null)
            {
                opt.top = _ValueOptionExtension._pixelValueOption(top.Value, null);
            }
            if (right != null)
            {
                opt.right = _ValueOptionExtension._pixelValueOption(right.Value, null);
            }
            if (bottom != null)
            {
                opt.bottom = _ValueOptionExtension._pixelValueOption(bottom.Value, null);
            }
            return opt;
        }
    }
}
