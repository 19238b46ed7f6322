/*
 * Lays legend views out in a column: push files each view's rectangle into a top, middle or bottom
 * bucket by its vertical alignment, and layout then sets each rectangle's left edge. Left items
 * run from the left edge and right items inward from the right edge. Center items are centered in
 * the gap between them, and a _FixedValueSplitter built from every item's margin gives the
 * spacing. Every view must be pushed before layout runs.
 */
using System; using System.Collections.Generic; using GrapeCity.DataVisualization.Options; using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	internal class _HorizontalLegendListViewLayouter : ILegendListViewLayouter
	{
		readonly IRectangle _rect;
		readonly List<List<_LegendRect>> _rects;
		public _HorizontalLegendListViewLayouter( IRectangle rect)
		{
			_rect = rect;
			_rects = new List<List<_LegendRect>>
			{
				new List<_LegendRect>(),
				new List<_LegendRect>(),
				new List<_LegendRect>(),
			};
		}

		/// <summary>
		/// Maps an alignment to a bucket index: Left is 0 and Right is 2, while Center, null or any
		/// other value falls to 1, the center bucket.
		/// </summary>
		public static double getAlignValue(HAlign? align) 
		{
			if(align!=null)
			{
				if(align == GrapeCity.DataVisualization.Options.HAlign.Left)
				{
					return 0;
				}
				else if(align == GrapeCity.DataVisualization.Options.HAlign.Right)
				{
					return 2;
				}
			}
			return 1;
		}
		public  void push(ILegendView view, IRectangle rect)
		{
			_LegendRect legendRect=default;
			ILegendOption option = view._option;
			legendRect = new _LegendRect();
			legendRect.rect =rect;
			legendRect.margin =view._margin();
			legendRect.view = view;
			_rects.get(getAlignValue(option.hAlign)).push(legendRect);
		} 



		 /// <summary>
		 /// Adds one splitter space after each item's width, so the total includes a space after
		 /// the last item.
		 /// </summary>
		 double measureWidth(List<_LegendRect> rects, _FixedValueSplitter splitter) 
		{
			return rects.reduce((width, rect)=>width + rect.rect.width+splitter.space().Value,0d);
		}
		public  void layout()
		{
			var rect = _rect;

			List<_LegendRect> childrenRectListOfAlignLeft = default, childrenRectListOfAlignCenter= default, childrenRectListOfAlignRight= default;
			
			double width= default, centerWidth= default, rightWidth= default;

			childrenRectListOfAlignLeft          = _rects.get(getAlignValue(HAlign.Left));
			childrenRectListOfAlignCenter        = _rects.get(getAlignValue(HAlign.Center));
			childrenRectListOfAlignRight         = _rects.get(getAlignValue(HAlign.Right));
			// Reversing the right bucket makes the concatenated list run left to right, because
			// the loop below places the first pushed right item rightmost.
			childrenRectListOfAlignRight.reverse();
			var allChildren         = childrenRectListOfAlignLeft.concat(childrenRectListOfAlignCenter,childrenRectListOfAlignRight).map(r => r.margin);
			var splitter            = new _FixedValueSplitter(allChildren, false);
			var x                   = (double)splitter.space().Value;

			foreach(var c in childrenRectListOfAlignLeft)
			{
				c.rect.left=rect.left+x;
				x+=c.rect.width+(double)splitter.space().Value;
			}
			splitter.reset();

			centerWidth          = measureWidth(childrenRectListOfAlignCenter, splitter);
			rightWidth           = measureWidth(childrenRectListOfAlignRight, splitter);
			width                = rect.width;

			// If the content is wider than the strip, the width grows so right items go past its
			// right edge instead of overlapping; e.g. width 200 with x 120, centerWidth 60 and
			// rightWidth 50 becomes 230.
			if (x + centerWidth + rightWidth > width)
			{
				width = x + centerWidth + rightWidth;
			}

			{
				var right       = rect.left + width;

				var spaceValue1 = (double)splitter.spaceFromEnd().Value;
				double x1 = spaceValue1;
				for(int i = childrenRectListOfAlignRight.Count-1;i>=0;i--)
				{
					var rr=childrenRectListOfAlignRight.get(i);
					rr.rect.left= right - rr.rect.width-x1;
					x1+=rr.rect.width+spaceValue1;
					spaceValue1 = (double)splitter.spaceFromEnd().Value;
				}

				var centersWidth        = width - x - x1;
				// Centers the middle group in the gap between the other groups; e.g. width 300, x
				// 60, x1 50, centerWidth 100 and a last space of 10 give a gap of 190 and move x
				// by 50 to 110.
				x                 += (centersWidth - centerWidth + spaceValue1) / 2;
			}

			splitter.release();
			foreach(var c in childrenRectListOfAlignCenter)
			{
				c.rect.left=rect.left+x;
				x+=c.rect.width+(double)splitter.space().Value;
			}

			new _LegendViewLayouter(rect).layoutVertical(
				childrenRectListOfAlignLeft.concat(childrenRectListOfAlignCenter,childrenRectListOfAlignRight));
		} 
	}
}
