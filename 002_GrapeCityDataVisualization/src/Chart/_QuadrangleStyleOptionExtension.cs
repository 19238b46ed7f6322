/*
 * Merges a source quadrangle style into a destination. The fields shared with plain styles go
 * through the general style merge first, then each of the four borders is handled on its own. A
 * border the destination lacks is cloned from the source, and when both have one they are merged
 * field by field. A null on either side makes the call a no-op.
 */
using System.Text.Json;

using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public partial class _QuadrangleStyleOptionExtension
	{
		#region extension

		public static void _mergeQuadrangleStyleOption(Options.IQuadrangleStyleOption dst, Options.IQuadrangleStyleOption src)
		{
			if (dst == null || src == null) return;
			// The quadrangle styles are passed as plain styles here, so the fields they share are
			// merged before the borders.
			_StyleOptionExtension._mergeStyleOption(dst, src);

			// A null source border keeps the destination's border unchanged.
			if (src.leftBorder != null)
			{
				if (dst.leftBorder == null)
				{
					dst.leftBorder = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.leftBorder);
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
					dst.topBorder = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.topBorder);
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
					dst.rightBorder = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.rightBorder);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.rightBorder, src.rightBorder);
				}
			}
			if (src.bottomBorder != null)
			{
				// The bottom border follows the same clone-or-merge rule as the other three.
				if(dst.bottomBorder == null)
				{
					dst.bottomBorder = Chart._StyleOptionCloneMaker._styleOptionCloneMaker._cloneOf(src.bottomBorder);
				}
				else
				{
					_StyleOptionExtension._mergeStyleOption(dst.bottomBorder, src.bottomBorder);
				}
			}

		}


		#endregion

	}
}
