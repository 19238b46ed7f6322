/*
 * Positions the text of a data label for a symbol point on a radial cartesian plot, pushing it
 * along the point's angle. When the caller passes a rectangle, _layoutContent leaves the work to
 * the base class. Otherwise it measures the text and turns the point's value into an angle through
 * _getValue and the radial axis. It then resolves an Auto position through
 * _calculateAutoPositionBy and anchors the text box by which side of the polar center
 * (_getCenterPoint) the shifted point falls on. Outward labels are clamped to the layout's
 * data-labels rectangle, and the method ends by storing the leader-line ends in _startPoint and
 * _endPoint.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// The point view type supplies the series, group and axis views that the layout walks to find
	/// the polar center, the value and the bounds.
	/// </summary>
	public class _SymbolRadialCartesianPointDataLabelView<TPointView, TOption> : _RadialCartesianPointDataLabelView<TPointView, TOption> where TPointView : class, ISymbolCartesianPointView where TOption : class, IPlotConfigTextOption
	{
		public _SymbolRadialCartesianPointDataLabelView(TPointView ownerView, IDataLabelContent content, TOption option) : base(ownerView, content, option)
		{
		}

		protected override void _layoutContent(IRender render, IRectangle rectangle, IRenderContext context)
		{
			// A non-null rectangle means the label area is already fixed, so the base layout is
			// used unchanged; only a null rectangle runs the radial placement below, which then
			// overwrites the local rectangle with the point's own bounds.
			if (rectangle != null)
			{
				base._layoutContent(render, rectangle, context);
				return;
			}
			var angularAxis = _pointView._getCartesianSeriesView()._getCartesianGroupView();
			// center holds the layout's data-labels rectangle; its edges are the bounds that
			// outward labels are clamped to below.
			var center = angularAxis._getCartesianPlotView()._getLayoutView()._dataLabelsRectangle();
			rectangle = _getRectangle();
			var position = _position();

			// tempPoint is a copy of the point's center, and every anchor below is derived from
			// it.
			var tempPoint = rectangle.center.clone();
			// The text is measured against maxWidth and a height limit of 30, and the resulting
			// size decides every box below.
			var textSize = _measure(render, DrawingFactory.buildSize(maxWidth, 30))._size;
			IPoint textPoint = null;
			// Center needs no angle: the box is centered on the point, so a 40×12 text at (100,
			// 50) gets the box (80, 44, 40, 12).
			if (position == TextPosition.Center)
			{
				textPoint = tempPoint.clone();
				this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 2, textPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
				_startPoint = _linePosition() == LinePosition.Center ? rectangle.center : tempPoint;
				_endPoint = textPoint;
				return;
			}
			var centerLine = _getCenterPoint();
			var centerAngle = angularAxis._verticalAxisView() as IRadialAxisView;
			// _calculateRadius maps the axis value to the result used as the angle for Math.cos
			// and Math.sin; _getValue must return a value here, because .Value on a null double?
			// throws InvalidOperationException.
			var angle = _calculateRadius(centerAngle, _getValue().Value);
			var radius = angle.Value;
			var value = _getValue().Value;
			// Auto is turned into a concrete position before branching, and any result other than
			// Inside takes the outward branch.
			if (position == TextPosition.Auto)
			{
				position = _calculateAutoPositionBy(position, centerLine, radius, value, textSize, __option.offset);
			}
			// Inside steps the anchor back by offset against the angle and puts the box on the
			// side facing the polar center: right of center the box ends at the anchor's x, and
			// below center (larger y) it ends at the anchor's y. This branch does no clamping.
			if (position == TextPosition.Inside)
			{
				textPoint = DrawingFactory.buildPoint(tempPoint.x - Math.cos(radius) * __option.offset, tempPoint.y - Math.sin(radius) * __option.offset);
				if (textPoint.x > centerLine.x)
				{
					if (textPoint.y > centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y, textSize.width, textSize.height), context);
					}
					else
					{
						// When the anchor is level with the polar center, the box is raised by
						// only a twenty-fourth of its height instead of being put fully above or
						// below.
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y - textSize.height / 24, textSize.width, textSize.height), context);
					}
				}
				else if (textPoint.x < centerLine.x)
				{
					if (textPoint.y > centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y, textSize.width, textSize.height), context);
					}
					else
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y - textSize.height / 24, textSize.width, textSize.height), context);
					}
				}
				else
				{
					// When the anchor lies exactly on the center's x, the box is shifted left by a
					// twenty-fourth of its width; at the exact center it is centered on the
					// anchor.
					if (textPoint.y > centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 24, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 24, textPoint.y, textSize.width, textSize.height), context);
					}
					else
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 2, textPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
					}
				}
			}
			else
			{
				// Any position other than Inside steps the anchor forward by offset along the
				// angle and puts the box on the side away from the polar center, clamped to the
				// data-labels rectangle. With point center (100, 50), polar center (80, 80),
				// offset 10 and angle 0, the anchor is (110, 50), right of and above center. With
				// height 12 and a top bound of 40, 38 is below the bound, so the anchor moves to
				// 52 and the box starts at 40.
				textPoint = DrawingFactory.buildPoint(tempPoint.x + Math.cos(radius) * __option.offset, tempPoint.y + Math.sin(radius) * __option.offset);
				if (textPoint.x > centerLine.x)
				{
					// Right of center the box grows rightward from the anchor, so only the right
					// bound is checked here.
					if (textPoint.x + textSize.width > center.right)
					{
						textPoint.x = center.right - textSize.width;
					}
					if (textPoint.y > centerLine.y)
					{
						if (textPoint.y + textSize.height > center.bottom)
						{
							textPoint.y = center.bottom - textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						// Above center the anchor is the box's bottom edge, so keeping the top
						// inside means y must be at least top plus height.
						if (textPoint.y - textSize.height < center.top)
						{
							textPoint.y = center.top + textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x, textPoint.y - textSize.height / 24, textSize.width, textSize.height), context);
					}
				}
				else if (textPoint.x < centerLine.x)
				{
					// Left of center the anchor is the box's right edge, so the left bound is kept
					// by moving x to left plus width.
					if (textPoint.x - textSize.width < center.left)
					{
						textPoint.x = center.left + textSize.width;
					}
					if (textPoint.y > centerLine.y)
					{
						if (textPoint.y + textSize.height > center.bottom)
						{
							textPoint.y = center.bottom - textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						if (textPoint.y - textSize.height < center.top)
						{
							textPoint.y = center.top + textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width, textPoint.y - textSize.height / 24, textSize.width, textSize.height), context);
					}
				}
				else
				{
					// On the center's vertical line there is no horizontal clamp; only the top or
					// bottom bound applies, and the box is nudged left by a twenty-fourth of its
					// width.
					if (textPoint.y > centerLine.y)
					{
						if (textPoint.y + textSize.height > center.bottom)
						{
							textPoint.y = center.bottom - textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 24, textPoint.y, textSize.width, textSize.height), context);
					}
					else if (textPoint.y < centerLine.y)
					{
						if (textPoint.y - textSize.height < center.top)
						{
							textPoint.y = center.top + textSize.height;
						}
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 24, textPoint.y - textSize.height, textSize.width, textSize.height), context);
					}
					else
					{
						this._textView()._layout(render, DrawingFactory.buildRectangle(textPoint.x - textSize.width / 2, textPoint.y - textSize.height / 2, textSize.width, textSize.height), context);
					}
				}
			}
			// The leader line runs from the point's center to textPoint, the anchor after any
			// clamping.
			_startPoint = _linePosition() == LinePosition.Center ? rectangle.center : tempPoint;
			_endPoint = textPoint;
		}

		/// <summary>
		/// Only Auto is resolved, and other values come back unchanged. The point's center is
		/// projected by offset along the angle, with a null offset treated as 0, and that spot goes
		/// to the base _calculateTextAutoPositionBy together with the polar center, value and text
		/// size.
		/// </summary>
		private TextPosition _calculateAutoPositionBy(TextPosition position, IPoint centerPoint, double angle, double value, ISize textSize, double? offset)
		{
			if (position != TextPosition.Auto)
			{
				return position;
			}
			if (offset is null)
			{
				offset = 0;
			}
			var center = _getRectangle().center;
			var x = center.x + Math.cos(angle) * offset.Value;
			var endY = center.y + Math.sin(angle) * offset.Value;
			return this._calculateTextAutoPositionBy(x, endY, centerPoint, value, angle, textSize);
		}

		/// <summary>
		/// Returns the point's value in the scale model of its axis. With swapped axes this is the
		/// x-value index through the x axis, otherwise the display value through the y axis; a
		/// missing display value yields null.
		/// </summary>
		private double? _getValue()
		{
			var group = _pointView._getCartesianSeriesView()._getCartesianGroupView();
			var point = _pointView;
			if (_pointView._getSwapAxes())
			{
				return group._xAxisView()._scaleModel._value(point._getXValueIndex());
			}
			var value = point._getDisplayValue();
			if (value != null)
			{
				return group._yAxisView()._scaleModel._value(value.value);
			}
			return null;
		}

		/// <summary>
		/// The polar center comes from the group view's _cx and _cy.
		/// </summary>
		private IPoint _getCenterPoint()
		{
			var group = _pointView._getCartesianSeriesView()._getCartesianGroupView();
			return DrawingFactory.buildPoint(group._cx(), group._cy());
		}
	}
}
