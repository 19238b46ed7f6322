/*
 * Lays out and draws a reference band on a polar chart whose grid is polygonal: the vertical axis
 * scale gives angles, and the horizontal axis, read as a radial axis, gives radii. _layoutContent
 * maps the band's start and end through one axis and takes the other axis's minimum-to-maximum
 * span. It then calls _createPolygon, which builds a ring sector whose edges follow the straight
 * grid lines between tick spokes. The result is kept in _contentShape, and _drawView draws
 * whatever the last layout stored.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ReferenceBandPolygonalCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		: _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		where TOption : class, IReferenceBandOverlayOption
		where TDefinition : class, IOverlayDefinition
		where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
	{
		/// <summary>
		/// Shape from the last layout that produced one; it stays null until then, and _drawView
		/// skips drawing while it is null.
		/// </summary>
		IPolygonGraphicsShape _contentShape;
		public _ReferenceBandPolygonalCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
			: base(overlayView, overlayGroupView)
		{
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			var start = _owner._start();
			var end = _owner._end();
			// NaN bounds end layout here, so no new shape is built.
			if (float.IsNaN((float)start) || float.IsNaN((float)end))
				return;

			var groupview = _overlayGroupView._getCartesianGroupView();

			double? start1 = null, end1 = null, start2 = null, end2 = null;

			var option = this._getOption();
			var axisXView = groupview._horizontalAxisView();
			var axisYView = groupview._verticalAxisView();

			// In every branch _createPolygon gets the two horizontal-scale values as radii and the
			// two vertical-scale values as angles. The band's start and end go through the axis
			// named by option.axis, or through the other axis when axes are swapped, and the
			// remaining axis supplies its minimum and maximum.
			if (option.axis == AxisType.X)
			{
				if (_isSwapedAxes())
				{
					var cy1 = axisYView._scaleModel._value(start);
					var cy2 = axisYView._scaleModel._value(end);
					var cx1 = axisXView._scaleModel._value(axisXView._scaleModel._minimum);
					var cx2 = axisXView._scaleModel._value(axisXView._scaleModel._maximum);

					// A null from any scale lookup means no new shape is made.
					if (cy1 != null && cy2 != null && cx1 != null && cx2 != null)
					{
						start1 = (double)cy1;
						end1 = (double)cy2;
						start2 = (double)cx1;
						end2 = (double)cx2;
						_contentShape = _createPolygon((double)end2, (double)start2, (double)start1, (double)end1, axisYView._scaleModel._getReversed());
					}
				}
				else
				{
					var cx1 = axisXView._scaleModel._value(start);
					var cx2 = axisXView._scaleModel._value(end);
					var cy1 = axisYView._scaleModel._value(axisYView._scaleModel._minimum);
					var cy2 = axisYView._scaleModel._value(axisYView._scaleModel._maximum);

					if (cx1 != null && cx2 != null && cy1 != null && cy2 != null)
					{
						start1 = (double)cx1;
						end1 = (double)cx2;
						start2 = (double)cy1;
						end2 = (double)cy2;
						_contentShape = _createPolygon((double)end1, (double)start1, (double)start2, (double)end2, axisYView._scaleModel._getReversed());
					}
				}
			}
			else
			{
				if (_isSwapedAxes())
				{
					var cx1 = axisXView._scaleModel._value(start);
					var cx2 = axisXView._scaleModel._value(end);
					var cy1 = axisYView._scaleModel._value(axisYView._scaleModel._minimum);
					var cy2 = axisYView._scaleModel._value(axisYView._scaleModel._maximum);

					if (cx1 != null && cx2 != null && cy1 != null && cy2 != null)
					{
						start1 = (double)cx1;
						end1 = (double)cx2;
						start2 = (double)cy1;
						end2 = (double)cy2;
						_contentShape = _createPolygon((double)end1, (double)start1, (double)start2, (double)end2, axisYView._scaleModel._getReversed());
					}
				}
				else
				{
					var cy1 = axisYView._scaleModel._value(start);
					var cy2 = axisYView._scaleModel._value(end);
					var cx1 = axisXView._scaleModel._value(axisXView._scaleModel._minimum);
					var cx2 = axisXView._scaleModel._value(axisXView._scaleModel._maximum);

					if (cy1 != null && cy2 != null && cx1 != null && cx2 != null)
					{
						start1 = (double)cy1;
						end1 = (double)cy2;
						start2 = (double)cx1;
						end2 = (double)cx2;
						_contentShape = _createPolygon((double)end2, (double)start2, (double)start1, (double)end1, axisYView._scaleModel._getReversed());
					}
				}
			}
		}

		/// <summary>
		/// x1 and x2 are radii, y1 and y2 angles. The outer edge is pushed at the end of the point
		/// lists and the inner edge unshifted at the front, so the outline runs along the inner
		/// edge from y2 back to y1 and then along the outer edge from y1 to y2.
		/// </summary>
		IPolygonGraphicsShape _createPolygon(double x1, double x2, double y1, double y2, bool isReversed)
		{
			var groupview = _overlayGroupView._getCartesianGroupView();

			// A reversed scale expects y1 >= y2, and the swap gives y1 <= y2 for the rest of the
			// method, as in the unreversed case; the wrong order yields an empty polygon.
			if (isReversed)
			{
				if (y1 < y2)
				{
					return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
				}

				var ytemp = y1;
				y1 = y2;
				y2 = ytemp;
			}
			else if (y1 > y2)
			{
				return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
			}

			// Makes x1 the outer radius and x2 the inner one.
			if (x1 < x2)
			{
				var xtemp = x1;
				x1 = x2;
				x2 = xtemp;
			}

			var xx = new List<double>();
			var yy = new List<double>();
			var axisYView = groupview._verticalAxisView();
			var tickAngles = new List<double>();
			var ticks = axisYView._scaleModel._ticks().slice();
			var axisRView = groupview._horizontalAxisView() as IRadialAxisView;
			var startAngle = axisRView._startAngle();
			var endAngle = startAngle + axisRView._sweep;

			var ti = 0.0;
			double? ys = null, ye = null;

			double ti2 = ticks.Count - 1;
			// The tick list is reversed to match the swap of y1 and y2 above, because the walk
			// below breaks at the first tick angle at or above y2.
			if (isReversed)
			{
				ticks.reverse();
			}

			// Example: tick angles 0, 1, 2, 3 with y1 = 0.5 and y2 = 2.5 leave ti = 0 (last tick
			// at or below y1), ys = 1, ye = 2, ti2 = 3 (first tick at or above y2) and tickAngles
			// = [1, 2].
			for (var i = 0.0; i < ticks.Count; i = i + 1)
			{
				var tick = ticks.get(i);
				var tickAngle = axisYView._scaleModel._value(tick);
				var tickAngleNumber = (double)tickAngle;
				if (tickAngleNumber > y1)
				{
					if (ys == null)
					{
						ys = i;
					}
					if (tickAngleNumber >= y2)
					{
						if (ye == null)
						{
							ye = i - 1;
						}
						ti2 = i;
						break;
					}

					ye = i;
					tickAngles.push(tickAngleNumber);
				}
				else
				{
					ti = i;
				}
			}

			// ys is null when no tick lies above y1; ye is -1 only when tick 0 is already above y1
			// and at or above y2.
			if (ys == null || ye < 0)
			{
				return new _PolygonGraphicsShape(new List<double>(), new List<double>(), this._buildStyle(), null, null);
			}

			var cx = groupview._cx();
			var cy = groupview._cy();
			// A negative inner radius is clamped to 0, and the outer radius is kept at least as
			// large.
			x2 = x2 > 0 ? x2 : 0;
			x1 = Math.max(x1, x2);

			// The y1 edge is added only when y1 lies within the sweep. The scale pulls the radius
			// toward the grid edge. For example, when y1 equals firstValue, both cosines take
			// delta/2 and scale is 1.
			if (y1 >= startAngle)
			{
				// ti1 is the tick before ys, so the segment from it to tick ys is the grid edge
				// that y1 falls on; when ys is 0 there is no earlier tick and the scale minimum
				// starts the segment.
				var ti1 = ticks.get(ti);
				if (ys == 0)
				{
					ti1 = (double)axisYView._scaleModel._minimum;
				}
				var previousValue = (double)axisYView._scaleModel._value(ti1);
				var firstValue = (double)axisYView._scaleModel._value(ticks.get(ys));
				var delta = firstValue - previousValue;
				var scale = Math.cos(delta / 2) / Math.cos(Math.abs(firstValue - y1 - delta / 2));

				xx.push(Math.cos(y1) * scale * x1 + cx);
				yy.push(Math.sin(y1) * scale * x1 + cy);
				xx.unshift(Math.cos(y1) * scale * x2 + cx);
				yy.unshift(Math.sin(y1) * scale * x2 + cy);
			}

			// Each tick strictly inside the band adds a vertex at both radii, so the outline bends
			// exactly at the grid spokes.
			for (var i = 0; i < tickAngles.Count; i = i + 1)
			{
				var tAngle = tickAngles.get(i);

				double cosR1 = Math.cos(tAngle) * x1 + cx;
				double sinR1 = Math.sin(tAngle) * x1 + cy;
				double cosR0 = Math.cos(tAngle) * x2 + cx;
				double sinR0 = Math.sin(tAngle) * x2 + cy;

				xx.push(cosR1);
				yy.push(sinR1);
				xx.unshift(cosR0);
				yy.unshift(sinR0);
			}

			// The y2 edge mirrors the y1 edge on the segment from tick ye to tick ti2, or to the
			// scale maximum when ye is the last tick. Example: lastValue 0, nextValue π/2, y2 =
			// π/4 give delta π/2, a lower cosine of cos 0 = 1 and scale ≈ 0.707.
			if (y2 <= endAngle)
			{
				var tj = ticks.get(ti2);
				if (ye == ticks.Count - 1)
				{
					tj = (double)axisYView._scaleModel._maximum;
				}
				var nextValue = (double)axisYView._scaleModel._value(tj);
				var lastValue = (double)axisYView._scaleModel._value(ticks.get(ye));
				var delta = nextValue - lastValue;
				var scale = Math.cos(delta / 2) / Math.cos(Math.abs(nextValue - y2 - delta / 2));

				xx.push(Math.cos(y2) * scale * x1 + cx);
				yy.push(Math.sin(y2) * scale * x1 + cy);
				xx.unshift(Math.cos(y2) * scale * x2 + cx);
				yy.unshift(Math.sin(y2) * scale * x2 + cy);
			}

			return new _PolygonGraphicsShape(xx, yy, this._buildStyle(), null, null);
		}

		/// <summary>
		/// Draws only the shape stored by the last layout that built one.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (this._contentShape == null) return;
			this._contentShape._draw(render);
		}
	}
}
