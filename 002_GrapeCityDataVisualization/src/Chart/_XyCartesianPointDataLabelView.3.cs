/*
 * Places the data label of a rectangular Cartesian point beside one edge of the point, or centered
 * on it, and records the endpoints of the label's connecting line. _layoutContent first asks
 * _calculatePosition which edge to use, from the text position and the placement option. When the
 * text position is auto, it then asks _calculateAutoTextPosition whether the label fits outside
 * that edge. It measures the text, offsets it from the edge, clamps it into the plot's data-labels
 * rectangle, lays out the text view there, and finally sets _startPoint and _endPoint.
 */
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _XyCartesianPointDataLabelView<TPointView, TOption> : _BaseCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ICartesianPointView, IRectangleView where TOption : class, IPlotConfigTextOption
	{
		public _XyCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option) { }

		/// <summary>
		/// Center always gives none, so the label is centered on the point. For auto placement the
		/// edge follows the value's sign, the axis swap and the reversal: a positive value on
		/// unswapped, unreversed axes gives top, and reversing it gives bottom. With swapped axes
		/// the same cases give right and left. An explicit placement maps to the edge of the same
		/// name, and any other value gives none.
		/// </summary>
		protected virtual Position _calculatePosition(TextPosition textPosition, Placement textPlacement)
		{
			if (textPosition == TextPosition.center)
				return Position.none;

			if (textPlacement == Placement.auto)
			{
				if (_pointView._isPositive())
				{
					if (_pointView._getSwapAxes())
					{
						return _pointView._reversed() ? Position.left : Position.right;
					}
					else
					{
						return _pointView._reversed() ? Position.bottom : Position.top;
					}
				}
				else
				{
					if (_pointView._getSwapAxes())
					{
						return _pointView._reversed() ? Position.right : Position.left;
					}
					else
					{
						return _pointView._reversed() ? Position.top : Position.bottom;
					}
				}
			}
			else
			{
				switch (textPlacement)
				{
					case (Placement.top):
						return Position.top;
					case (Placement.left):
						return Position.left;
					case (Placement.right):
						return Position.right;
					case (Placement.bottom):
						return Position.bottom;
					default:
						return Position.none;
				}
			}
		}

		/// <summary>
		/// Returns inside when a label of the given size, placed outside the chosen edge at the
		/// given offset, would cross the matching side of layoutRectangle. For example, a point top
		/// of 40, an offset of 5 and a label height of 20 reach 15, which is above a layout top of
		/// 20, so the label goes inside. None, or no overflow, gives outside.
		/// </summary>
		protected TextPosition _calculateAutoTextPosition(Position position, ISize labelSize, IRectangle layoutRectangle, double offset)
		{
			var rect = _getRectangle();
			switch (position)
			{
				case (Position.top):
					if (rect.top - offset - labelSize.height < layoutRectangle.top)
						return TextPosition.inside;
					break;
				case (Position.bottom):
					if (rect.bottom + offset + labelSize.height > layoutRectangle.bottom)
						return TextPosition.inside;
					break;
				case (Position.left):
					if (rect.left - offset - labelSize.width < layoutRectangle.left)
						return TextPosition.inside;
					break;
				case (Position.right):
					if (rect.right + offset + labelSize.width > layoutRectangle.right)
						return TextPosition.inside;
					break;
			}
			return TextPosition.outside;
		}

		/// <summary>
		/// The incoming rectangle argument is replaced by the point's own rectangle before it is
		/// used.
		/// </summary>
		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			var plotView = _pointView._getPlotView();

			var textPosition = _position();
			var placement = _option.placement;

			var position = _calculatePosition(textPosition, placement);
			var autoRectangle = plotView._getLayoutView()._dataLabelsRectangle();

			// The text is measured against maxWidth and a height limit of 300.
			var size = _measure(render, DrawingFactory.buildSize(maxWidth, 300))._size;

			rectangle = _getRectangle();
			var offset = _option.offset;

			// tmpPoint starts at the point's center, and each edge branch moves it onto that edge;
			// startEndPoint is the label's anchor, and it ends up as the line's end point.
			var tmpPoint = rectangle.center.clone();
			IPoint startEndPoint = null;
			if (textPosition == TextPosition.auto)
			{
				// The fit test uses the plot view's rectangle, while the clamping below uses the
				// data-labels rectangle.
				textPosition = _calculateAutoTextPosition(position, size, plotView._rectangle(), offset);
			}
			if (position == Position.top)
			{
				tmpPoint.y = rectangle.top;
				startEndPoint = tmpPoint.clone();
				// Inside a top edge, the anchor moves down by the offset and the label hangs below
				// it; it is pushed up if its bottom would pass the data-labels bottom.
				if (textPosition == TextPosition.inside)
				{
					startEndPoint.y += offset;
					if (startEndPoint.y + size.height > autoRectangle.bottom)
					{
						startEndPoint.y = autoRectangle.bottom - size.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width / 2, startEndPoint.y, size.width, size.height), context);
				}
				else
				{
					// Outside a top edge, the label sits above the anchor. For example, a top of
					// 100, an offset of 10 and a height of 20 give an anchor of 90 and a label
					// spanning 70 to 90. If the label would pass the data-labels top, the anchor
					// moves to that top plus the height, so the label's top lines up with it.
					startEndPoint.y -= offset;
					if (startEndPoint.y - size.height < autoRectangle.top)
					{
						startEndPoint.y = autoRectangle.top + size.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width / 2, startEndPoint.y - size.height, size.width, size.height), context);
				}
			}
			else if (position == Position.bottom)
			{
				tmpPoint.y = rectangle.bottom;
				startEndPoint = tmpPoint.clone();
				if (textPosition == TextPosition.inside)
				{
					startEndPoint.y -= offset;
					if (startEndPoint.y - size.height < autoRectangle.top)
					{
						startEndPoint.y = autoRectangle.top + size.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width / 2, startEndPoint.y - size.height, size.width, size.height), context);
				}
				else
				{
					startEndPoint.y += offset;
					if (startEndPoint.y + size.height > autoRectangle.bottom)
					{
						startEndPoint.y = autoRectangle.bottom - size.height;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width / 2, startEndPoint.y, size.width, size.height), context);
				}
			}
			else if (position == Position.left)
			{
				// The left and right branches mirror the top and bottom ones along x, centering
				// the label vertically on the anchor's y.
				tmpPoint.x = rectangle.left;
				startEndPoint = tmpPoint.clone();
				if (textPosition == TextPosition.inside)
				{
					startEndPoint.x += offset;
					if (startEndPoint.x + size.width > autoRectangle.right)
					{
						startEndPoint.x = autoRectangle.right - size.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x, startEndPoint.y - size.height / 2, size.width, size.height), context);
				}
				else
				{
					startEndPoint.x -= offset;
					if (startEndPoint.x - size.width < autoRectangle.left)
					{
						startEndPoint.x = autoRectangle.left + size.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width, startEndPoint.y - size.height / 2, size.width, size.height), context);
				}
			}
			else if (position == Position.right)
			{
				tmpPoint.x = rectangle.right;
				startEndPoint = tmpPoint.clone();
				if (textPosition == TextPosition.inside)
				{
					startEndPoint.x -= offset;
					if (startEndPoint.x - size.width < autoRectangle.left)
					{
						startEndPoint.x = autoRectangle.left + size.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width, startEndPoint.y - size.height / 2, size.width, size.height), context);
				}
				else
				{
					startEndPoint.x += offset;
					if (startEndPoint.x + size.width > autoRectangle.right)
					{
						startEndPoint.x = autoRectangle.right - size.width;
					}
					_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x, startEndPoint.y - size.height / 2, size.width, size.height), context);
				}
			}
			else
			{
				// When no edge was chosen, the label stays centered on the point and is only
				// shifted sideways to stay within the data-labels rectangle; the anchor itself
				// does not move.
				startEndPoint = tmpPoint.clone();
				{
					if (startEndPoint.x + size.width / 2 > autoRectangle.right)
					{
						_textView()._layout(render, DrawingFactory.buildRectangle(autoRectangle.right - size.width, startEndPoint.y - size.height / 2, size.width, size.height), context);
					}
					else
					{
						if (startEndPoint.x - size.width / 2 < autoRectangle.left)
						{
							_textView()._layout(render, DrawingFactory.buildRectangle(autoRectangle.left, startEndPoint.y - size.height / 2, size.width, size.height), context);
						}
						else
						{
							_textView()._layout(render, DrawingFactory.buildRectangle(startEndPoint.x - size.width / 2, startEndPoint.y - size.height / 2, size.width, size.height), context);
						}
					}
				}
			}

			// With an outside line position the line starts at the point's center, and otherwise
			// at the edge point, which is still the center when no edge was chosen.
			if (_linePosition() == TextPosition.outside)
			{
				_startPoint = rectangle.center;
			}
			else
			{
				_startPoint = tmpPoint;
			}

			_endPoint = startEndPoint;
		}
	}
}
