/*
 * Merges a quadrangle style option from a source into a destination. Shared style fields are
 * merged first through _StyleOptionExtension._mergeStyleOption. Then each of the left, top, right
 * and bottom borders is handled in turn. A source border is cloned into a destination that has
 * none, merged into one it already has, and skipped when null, so the destination's border stays
 * as it was.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _QuadrangleStyleOptionExtension
    {
        /// <summary>
        /// A null on either side returns at once and nothing is merged.
        /// </summary>
        public static void _mergeQuadrangleStyleOption(IQuadrangleStyleOption dst, IQuadrangleStyleOption src)
        {
            if (dst == null || src == null)
            {
                return;
            }
            // The quadrangle style is itself passed as a style option here, so its base style
            // fields are merged before any border.
            _StyleOptionExtension._mergeStyleOption(dst, src);
            // Each border is independent; a border present only in the destination is never
            // touched.
            if (src.leftBorder != null)
            {
                if (dst.leftBorder == null)
                {
                    dst.leftBorder = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.leftBorder);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.leftBorder, src.leftBorder);
                }
            }
            if (src.topBorder != null)
            {
                if (dst.topBorder == null)
                {
                    dst.topBorder = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.topBorder);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.topBorder, src.topBorder);
                }
            }
            if (src.rightBorder != null)
            {
                if (dst.rightBorder == null)
                {
                    dst.rightBorder = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.rightBorder);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.rightBorder, src.rightBorder);
                }
            }
            if (src.bottomBorder != null)
            {
                if (dst.bottomBorder == null)
                {
                    dst.bottomBorder = _StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.bottomBorder);
                }
                else
                {
                    _StyleOptionExtension._mergeStyleOption(dst.bottomBorder, src.bottomBorder);
                }
            }
        }
    }
}
