/*
 * Places the data label of a rectangular cartesian point, such as a bar, around or inside its
 * element. _layoutContent first turns the text position and placement options into a side of the
 * element through _calculatePosition. For Auto text position, _calculateAutoTextPosition then
 * picks Inside when an outside label would cross the plot rectangle. The label is laid out on the
 * chosen side, kept inside the plot's data-labels rectangle. Finally the anchor on the element
 * edge and the label-side point are stored in _startPoint and _endPoint.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _XyCartesianPointDataLabelView<TPointView, TOption> : _BaseCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ICartesianPointView, IRectangleView where TOption : class, Options.IPlotConfigTextOption
	{
		public _XyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
		{

		}

		/// <summary>
		/// Center text position always yields None, which puts the label at the element's center.
		/// With Auto placement the side follows the value's sign, axis reversal and axis swap.
		/// Example: axes not swapped, positive value, not reversed gives Top; reversing gives
		/// Bottom. When axes are swapped, the same rules give Right and Left instead. A placement
		/// not listed below also yields None.
		/// </summary>
		protected virtual Options.Position _calculatePosition(Options.TextPosition textPosition, Options.Placement textPlacement)
		{
			switch (textPosition)
			{
				case Options.TextPosition.Center:
					return Options.Position.None;
			}

			if (textPlacement == Options.Placement.Auto)
			{
				var isReversed = _pointView._reversed();
				var isPositive = _pointView._isPositive();
				if (_pointView._getSwapAxes())
				{
					if (isPositive)
					{
						if (isReversed)
							return Options.Position.Left;
						else
							return Options.Position.Right;
					}
					else
					{
						if (isReversed)
							return Options.Position.Right;
						else
							return Options.Position.Left;
					}
				}
				else
				{
					if (isPositive)
					{
						if (isReversed)
							return Options.Position.Bottom;
						else
							return Options.Position.Top;
					}
					else
					{
						if (isReversed)
							return Options.Position.Top;
						else
							return Options.Position.Bottom;
					}
				}
			}
			else
			{
				switch (textPlacement)
				{
					case Options.Placement.Top:
						return Options.Position.Top;
					case Options.Placement.Bottom:
						return Options.Position.Bottom;
					case Options.Placement.Right:
						return Options.Position.Right;
					case Options.Placement.Left:
						return Options.Position.Left;
				}
			}

			return Options.Position.None;
		}

		/// <summary>
		/// Returns Inside when the label plus offset would cross the layout rectangle on the chosen
		/// side, else Outside. Example for Top: element top 50, offset 5, label height 20 gives 25;
		/// with layout top 30, 25 &lt; 30, so Inside. Position None falls through to Outside.
		/// </summary>
		protected Options.TextPosition _calculateAutoTextPosition(Options.Position position, ISize labelSize, IRectangle layoutRectangle, double offset)
		{
			var elementRect = _getRectangle();
			switch (position)
			{
				case Options.Position.Top:
					if (elementRect.top - offset - labelSize.height < layoutRectangle.top)
						return Options.TextPosition.Inside;
					break;
				case Options.Position.Bottom:
					if (elementRect.bottom + offset + labelSize.height > layoutRectangle.bottom)
						return Options.TextPosition.Inside;
					break;
				case Options.Position.Left:
					if (elementRect.left - offset - labelSize.width < layoutRectangle.left)
						return Options.TextPosition.Inside;
					break;
				case Options.Position.Right:
					if (elementRect.right + offset + labelSize.width > layoutRectangle.right)
						return Options.TextPosition.Inside;
					break;
			}
			return Options.TextPosition.Outside;
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var plotView = _pointView._getPlotView();
			var layoutRectangle = plotView._rectangle();
			var dataLabelsRectangle = plotView._getLayoutView()._dataLabelsRectangle();
			// The incoming rectangle is replaced by the element's own rectangle, so all placement
			// is relative to the point's element.
			rectangle = _getRectangle();

			var textPosition = _position();
			var linePlacement = __option.placement;
			var position = _calculatePosition(textPosition, linePlacement);
			// The label is measured within maxWidth by a height of 30, and that measured size
			// drives every placement below.
			var maxSize = DrawingFactory.buildSize(maxWidth, 30);
			var currentOffset = __option.offset;
			var lineContentSize = _measure(render, maxSize)._size;

			// center is a clone so moving it onto an edge does not alter the element rectangle.
			IPoint startPoint = null, center = rectangle.center.clone();
			IPoint endPoint;

			// After this, textPosition is Inside or Outside for every Auto case, which the
			// branches below test.
			if (textPosition == Options.TextPosition.Auto)
			{
				textPosition = _calculateAutoTextPosition(position, lineContentSize, layoutRectangle, currentOffset);
			}

			if (position == Options.Position.Top)
			{
				// For Top, endPoint.y is the label's bottom edge when outside and its top edge
				// when inside. Example outside: top 100, offset 5 gives 95; label height 20 would
				// reach 75, so with data-labels top 80 it is pushed to 100.
				center.y = rectangle.top;
				endPoint = center.clone();
				if (textPosition != Options.TextPosition.Inside)
				{
					endPoint.y -= currentOffset;
					if (endPoint.y - lineContentSize.height < dataLabelsRectangle.top)
						endPoint.y = dataLabelsRectangle.top + lineContentSize.height;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width / 2,
						endPoint.y - lineContentSize.height,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else
				{
					endPoint.y += currentOffset;
					if (endPoint.y + lineContentSize.height > dataLabelsRectangle.bottom)
						endPoint.y = dataLabelsRectangle.bottom - lineContentSize.height;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width / 2,
						endPoint.y,
						lineContentSize.width,
						lineContentSize.height), context);
				}
			}
			else if (position == Options.Position.Bottom)
			{
				// Mirror of Top: outside the label hangs below the bottom edge, inside it sits
				// above it, each clamped to the data-labels rectangle.
				center.y = rectangle.bottom;
				endPoint = center.clone();
				if (textPosition != Options.TextPosition.Inside)
				{
					endPoint.y += currentOffset;
					if (endPoint.y + lineContentSize.height > dataLabelsRectangle.bottom)
						endPoint.y = dataLabelsRectangle.bottom - lineContentSize.height;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width / 2,
						endPoint.y,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else
				{
					endPoint.y -= currentOffset;
					if (endPoint.y - lineContentSize.height < dataLabelsRectangle.top)
						endPoint.y = dataLabelsRectangle.top + lineContentSize.height;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width / 2,
						endPoint.y - lineContentSize.height,
						lineContentSize.width,
						lineContentSize.height), context);
				}
			}
			else if (position == Options.Position.Left)
			{
				center.x = rectangle.left;
				endPoint = center.clone();
				// Unlike Top and Bottom, this test is for Inside. Inside, endPoint.x is the
				// label's left edge, moved right by the offset; otherwise it is the right edge
				// left of the element.
				if (textPosition == Options.TextPosition.Inside)
				{
					endPoint.x += currentOffset;
					if (endPoint.x + lineContentSize.width > dataLabelsRectangle.right)
						endPoint.x = dataLabelsRectangle.right - lineContentSize.width;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else
				{
					endPoint.x -= currentOffset;
					if (endPoint.x - lineContentSize.width < dataLabelsRectangle.left)
						endPoint.x = dataLabelsRectangle.left + lineContentSize.width;

					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
			}
			else if (position == Options.Position.Right)
			{
				center.x = rectangle.right;
				endPoint = center.clone();
				// Inside, endPoint.x is the label's right edge, moved left by the offset and
				// clamped so the label starts no further left than the data-labels rectangle.
				if (textPosition == Options.TextPosition.Inside)
				{
					endPoint.x -= currentOffset;
					if (endPoint.x - lineContentSize.width < dataLabelsRectangle.left)
						endPoint.x = dataLabelsRectangle.left + lineContentSize.width;
					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else
				{
					endPoint.x += currentOffset;
					if (endPoint.x + lineContentSize.width > dataLabelsRectangle.right)
						endPoint.x = dataLabelsRectangle.right - lineContentSize.width;
					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
			}
			else//中心点置于元素内
			{
				// With no side chosen the label is centered on the element, but shifted whole into
				// the data-labels rectangle when either half would cross its right or left edge.
				// Only the drawn rectangle shifts; endPoint stays at the center.
				endPoint = center.clone();

				if (endPoint.x + lineContentSize.width / 2 > dataLabelsRectangle.right)//右侧放不下
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(
						dataLabelsRectangle.right - lineContentSize.width,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else if (endPoint.x - lineContentSize.width / 2 < dataLabelsRectangle.left)//左侧放不下
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(
						dataLabelsRectangle.left,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
				else
				{
					_textView()._layout(render, DrawingFactory.buildRectangle(
						endPoint.x - lineContentSize.width / 2,
						endPoint.y - lineContentSize.height / 2,
						lineContentSize.width,
						lineContentSize.height), context);
				}
			}

			// Center line position starts from the element's center; otherwise from the edge point
			// found above, which equals the center when position is None.
			if (_linePosition() == Options.LinePosition.Center)
			{
				startPoint = rectangle.center;
			}
			else
			{
				startPoint = center;
			}
			_startPoint = startPoint;
			_endPoint = endPoint;
		}
	}
}
