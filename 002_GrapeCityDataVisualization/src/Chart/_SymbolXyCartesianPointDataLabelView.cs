/*
 * Lays out the text of a data label for a symbol point on an x–y cartesian plot when its placement
 * is Auto, and draws it. _calculatePosition picks the side of the point (Top, Bottom, Left, Right,
 * or None for centered text) from the value's sign, axis reversal and axis swap. _layoutContent
 * then resolves an Auto text position, moves an anchor from the matching edge of the point's
 * bounds by the offset, clamps the text box to the data-labels rectangle and records the
 * leader-line ends. _drawView always lays the label out first and, when the context has a
 * data-label clip rectangle, draws only visible labels.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SymbolXyCartesianPointDataLabelView<TPointView, TOption> : _XyCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ISymbolCartesianPointView where TOption : class, IPlotConfigTextOption
	{
		public _SymbolXyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option):base(ownerView, content, option)
		{
		}

		/// <summary>
		/// Center text has no side. With Auto placement and unswapped axes, a positive value goes
		/// to Top and a negative one to Bottom; swapped axes use Right and Left. A reversed axis
		/// flips either choice, so a negative value on a reversed axis lands on Top. Other
		/// placements use the base rule.
		/// </summary>
		protected override Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
		{
			if (textPosition == TextPosition.Center)
			{
				return Position.None;
			}
			if (textPlacement == Placement.Auto)
			{
				var isPositive = _pointView._isPositive();
				var reversed = _pointView._reversed();
				if (!_pointView._getSwapAxes())
				{
					if (isPositive)
					{
						if (!reversed)
						{
							return Position.Top;
						}
						return Position.Bottom;
					}
					if (!reversed)
					{
						return Position.Bottom;
					}
					return Position.Top;
				}
				if (isPositive)
				{
					if (!reversed)
					{
						return Position.Right;
					}
					return Position.Left;
				}
				if (!reversed)
				{
					return Position.Left;
				}
				return Position.Right;
			}
			return base._calculatePosition(textPosition, textPlacement);
		}

        protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
			var placement = __option.placement;
			// Any placement other than Auto is laid out by the base class with the caller's
			// rectangle.
			if (placement != Placement.Auto)
            {
				base._layoutContent(render, rectangle, context);
				return;
			}
			var position = _position();

			var plotView = _pointView._getPlotView();
			// center holds the layout's data-labels rectangle, the bounds that the text box is
			// clamped to.
			var center = plotView._getLayoutView()._dataLabelsRectangle();
			// From here the caller's rectangle is ignored and the point's own bounds are used.
			rectangle = _getRectangle();

			// tempPoint starts at the point's center and is moved to the edge the label hangs
			// from, so the leader line starts there unless the line position is Center.
			var tempPoint = rectangle.center.clone();
			var textPosition = _calculatePosition(position, placement);
			var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
			IPoint endPoint = null;
			var offset = __option.offset;
			// An Auto text position is resolved against the plot rectangle before branching; any
			// result other than Inside takes the outward case of each side.
			if (position == TextPosition.Auto)
			{
				position = _calculateAutoTextPosition(textPosition, textSize, plotView._rectangle(), offset);
			}
			// For Bottom, Inside hangs the text above the point's top edge and the outward case
			// hangs it below the bottom edge. With a bottom edge of 200, offset 5, text height 14
			// and a bottom bound of 210, the anchor is 205; 219 exceeds 210, so the anchor moves
			// to 196 and the text spans 196 to 210.
			if (textPosition == Position.Bottom)
			{
				if (position == TextPosition.Inside)
				{
					tempPoint.y = rectangle.top;
					endPoint = tempPoint.clone();
					endPoint.y -= offset;
					if (endPoint.y - textSize.height < center.top)
					{
						endPoint.y = center.top + textSize.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
				}
				else
				{
					tempPoint.y = rectangle.bottom;
					endPoint = tempPoint.clone();
					endPoint.y += offset;
					if (endPoint.y + textSize.height > center.bottom)
					{
						endPoint.y = center.bottom - textSize.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
				}
			}
			else if (textPosition == Position.Top)
			{
				// Top mirrors Bottom: Inside hangs the text below the bottom edge, and otherwise
				// the text sits above the top edge with its bottom at the anchor, clamped to the
				// top bound.
				if (position == TextPosition.Inside)
				{
					tempPoint.y = rectangle.bottom;
					endPoint = tempPoint.clone();
					endPoint.y += offset;
					if (endPoint.y + textSize.height > center.bottom)
					{
						endPoint.y = center.bottom - textSize.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y, textSize.width, textSize.height), context);
				}
				else
				{
					tempPoint.y = rectangle.top;
					endPoint = tempPoint.clone();
					endPoint.y -= offset;
					if (endPoint.y - textSize.height < center.top)
					{
						endPoint.y = center.top + textSize.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height, textSize.width, textSize.height), context);
				}
			}
			else if (textPosition == Position.Right)
            {
				// For Right, Inside puts the text left of the point's left edge and the outward
				// case puts it right of the right edge, vertically centered on the point in both;
				// only the horizontal bound on that side is clamped.
				if (position == TextPosition.Inside)
                {
					tempPoint.x = rectangle.left;
					endPoint = tempPoint.clone();
					endPoint.x -= offset;
					if (endPoint.x - textSize.width < center.left)
					{
						endPoint.x = center.left + textSize.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
                else
                {
					tempPoint.x = rectangle.right;
					endPoint = tempPoint.clone();
					endPoint.x += offset;
					if (endPoint.x + textSize.width > center.right)
					{
						endPoint.x = center.right - textSize.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
			}
			else if (textPosition == Position.Left)
			{
				// Left mirrors Right: Inside puts the text right of the right edge, and otherwise
				// it sits left of the left edge.
				if (position == TextPosition.Inside)
				{
					tempPoint.x = rectangle.right;
					endPoint = tempPoint.clone();
					endPoint.x += offset;
					if (endPoint.x + textSize.width > center.right)
					{
						endPoint.x = center.right - textSize.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
				else
				{
					tempPoint.x = rectangle.left;
					endPoint = tempPoint.clone();
					endPoint.x -= offset;
					if (endPoint.x - textSize.width < center.left)
					{
						endPoint.x = center.left + textSize.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
			}
			else
			{
				// With no side, the box is centered on the point and only shifted sideways, ending
				// at the right bound or starting at the left bound when half its width would cross
				// it.
				endPoint = tempPoint.clone();
				if (endPoint.x + textSize.width / 2 > center.right)
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(center.right - textSize.width, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
				else if (endPoint.x - textSize.width / 2 < center.left)
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(center.left, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
				else
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(endPoint.x - textSize.width / 2, endPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				}
			}
			// The leader line ends at the clamped anchor.
			_startPoint = _linePosition() == LinePosition.Center ? rectangle.center : tempPoint;
			_endPoint = endPoint;
		}

		/// <summary>
		/// Layout always runs first, with a null rectangle and a new _RenderContext instead of the
		/// caller's context, so the placement is worked out again on each draw. With a clip
		/// rectangle in the context, the label is drawn only when _isVisible() holds; without one
		/// it is always drawn.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			_layout(render, null, new _RenderContext());
			if (context._dataLabelClipRectangle != null)
			{
				if (_isVisible())
				{
					base._drawView(render, context);
				}
			}
            else
            {
				base._drawView(render, context);
			}
		}
	}
}
