/*
 * Lays legend views out in a row: push files each view's rectangle into a top, middle or bottom
 * bucket by its vertical alignment, and layout then sets each rectangle's top edge. Top items
 * stack down from the top edge and bottom items stack up from the bottom edge. Middle items are
 * centered in the space left between them, and a _FixedValueSplitter built from all margins gives
 * the spacing. The final order is passed to _LegendViewLayouter.layoutHorizontal.
 */
using System; using System.Collections.Generic; using GrapeCity.DataVisualization.Options; using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
	internal class _VerticalLegendListViewLayouter : ILegendListViewLayouter
	{
		readonly IRectangle _rect;
		readonly List<List<_LegendRect>> _rects;
		public _VerticalLegendListViewLayouter(IRectangle rect) 
		{
			this._rect = rect;
			this._rects = new List<List<_LegendRect>>
			{
				new List<_LegendRect>(),
				new List<_LegendRect>(),
				new List<_LegendRect>(),
			};
		}

		/// <summary>
		/// Top maps to bucket 0 and Bottom to 2, while Middle, null or any other value falls to 1.
		/// </summary>
		public static double getAlignValue(VAlign? align) 
		{
			if(align!=null)
			{
				if(align == GrapeCity.DataVisualization.Options.VAlign.Top)
				{
					return 0;
				}
				else if(align == GrapeCity.DataVisualization.Options.VAlign.Bottom)
				{
					return 2;
				}
			}
			return 1;
		}

		public void push(ILegendView view, IRectangle rect) 
		{
			_LegendRect legendRect = default;
			ILegendOption option = view._option;

			legendRect = new _LegendRect();
			legendRect.rect				=rect;
			legendRect.margin       = view._margin();
			legendRect.view = view;
			this._rects.get(getAlignValue(option.vAlign)).push(legendRect) ;

		} 

		/// <summary>
		/// Adds one splitter space after each item's height, so the sum includes a space after the
		/// last item.
		/// </summary>
		double measureHeight(List<_LegendRect> rects, _FixedValueSplitter splitter) 
		{
			return rects.reduce((height, rect)=>height + rect.rect.height + splitter.space().Value,0d);
		} 
		public void layout() 
		{
			var rect = this._rect;

			List<_LegendRect> childrenRectListOfAlignTop= default,childrenRectListOfAlignCenter= default,childrenRectListOfAlignBottom= default;
			
			double height= default,centerHeight= default,bottomHeight= default;

			childrenRectListOfAlignTop     = _rects.get(getAlignValue(VAlign.Top));
			childrenRectListOfAlignCenter  = _rects.get(getAlignValue(VAlign.Middle));
			childrenRectListOfAlignBottom  = _rects.get(getAlignValue(VAlign.Bottom));

			// Once reversed, the bucket lists items top to bottom, because the loop below puts the
			// first pushed bottom item lowest.
			childrenRectListOfAlignBottom.reverse();

			var allChildren                = childrenRectListOfAlignTop
			.concat(childrenRectListOfAlignCenter, childrenRectListOfAlignBottom)
			.map(r => r.margin);

			var splitter                   = new _FixedValueSplitter(allChildren, true);
			var y                          = (double)splitter.space().Value;
			foreach(var c in childrenRectListOfAlignTop)
			{
				c.rect.top=rect.top+y;
				y+=c.rect.height+(double)splitter.space().Value;
			}
			splitter.reset();

			centerHeight = measureHeight(childrenRectListOfAlignCenter, splitter);
			bottomHeight = measureHeight(childrenRectListOfAlignBottom, splitter);
			height = rect.height;

			// Content taller than the rectangle raises height, so bottom items extend below it
			// rather than overlap; e.g. height 100 with y 50, centerHeight 40 and bottomHeight 30
			// becomes 120.
			if (y + centerHeight + bottomHeight > height)
			{
				height = y + centerHeight + bottomHeight;
			}

			{
				
				var bottom = rect.top + height;
				var spaceValue1 = (double)splitter.spaceFromEnd().Value;
				double y1 = spaceValue1;
				for(var i = childrenRectListOfAlignBottom.Count - 1; i >= 0; i--)
				{
					var rr=childrenRectListOfAlignBottom.get(i);
					rr.rect.top = bottom - rr.rect.height - y1;
					y1+=rr.rect.height+spaceValue1;
					spaceValue1 = (double)splitter.spaceFromEnd().Value;
				}


				var centersHeight = height - y - y1;
				// Moves y to the start of a centered middle group; e.g. height 200, y 40, y1 30,
				// centerHeight 60 and a last space of 10 give 130 free and shift y by 40 to 80.
				y+= (centersHeight - centerHeight + spaceValue1) / 2;

			}

			splitter.release();
			foreach(var c in childrenRectListOfAlignCenter)
			{
				c.rect.top=rect.top+y;
				y+=c.rect.height+(double)splitter.space().Value;
			}

			new _LegendViewLayouter(rect).layoutHorizontal(
				childrenRectListOfAlignTop.concat(childrenRectListOfAlignCenter,childrenRectListOfAlignBottom));
		} 
	}
}
