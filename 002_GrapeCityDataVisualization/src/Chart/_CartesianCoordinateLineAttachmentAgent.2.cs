/*
 * Turns a line's start and end coordinate values, found through the proxy chain, into pixel points
 * on a cartesian group view. Each end either sits at the group's center or is converted from data
 * values. In radial and polygonal axis modes the conversion goes through an angle and a radius
 * around the center. Otherwise it goes through the horizontal and vertical axes. A missing
 * coordinate falls back to the matching axis minimum, and a failed conversion of either end makes
 * the whole result null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class _CartesianCoordinateLineAttachmentAgent : _LineAttachmentAgent {
		readonly ICartesianGroupView _cartesianGroupView;
		/// <summary>
		/// Returns null when no line coordinate values are found or when either end point cannot be
		/// converted.
		/// </summary>
		public override ILineAttachInfo lineAttachmentInfo(IQueryInterface obj) {
			var value = this._queryInterface(obj, "ILineCoordinateValues") as ILineCoordinateValues;

			if (value != null) {
				
				// An end flagged as center is placed at the group center (_cx, _cy) without any
				// axis conversion.
				var start = value._start()._center() ? DrawingFactory.buildPoint(_cartesianGroupView._cx(), _cartesianGroupView._cy()) : this._convert(value._start().x, value._start().y);
				var end = value._end()._center() ? DrawingFactory.buildPoint(_cartesianGroupView._cx(), _cartesianGroupView._cy()) : this._convert(value._end().x, value._end().y);
				
				if (start != null && end != null) {
					return new LineAttachInfo() {
						start = start,
						end = end,
					};
				}
			}
			return null;
		}
		private ICartesianGroupView _groupView() {
			return this._cartesianGroupView;
		}

		public _CartesianCoordinateLineAttachmentAgent(ICartesianGroupView groupView) {
			this._cartesianGroupView = groupView;
		}

		private IPoint _convert(double? x, double? y) {
			
			var axisMode = this._groupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
			if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal) { 
				double? thetaStart = default(double?);
				double? radius = default(double?);
				IAxisView verticalAxis = this._groupView()._verticalAxisView(), horizontalAxis = this._groupView()._horizontalAxisView();
				// A missing coordinate defaults to the minimum of the axis that will read it, and
				// that axis depends on whether the axes are swapped.
				if (!x.HasValue) {
					x = this._groupView()._getCartesianPlotView()._isSwapedAxes() ? verticalAxis._scaleModel._minimum : horizontalAxis._scaleModel._minimum;
				}
				if (!y.HasValue) {
					y = this._groupView()._getCartesianPlotView()._isSwapedAxes() ? horizontalAxis._scaleModel._minimum : verticalAxis._scaleModel._minimum;
				}
				if (this._groupView()._getCartesianPlotView()._isSwapedAxes()) {
					var angle = this._value(verticalAxis, x);
					if (angle.HasValue) {
						// The π/24 added here is subtracted again when theta is formed, so theta
						// equals the axis angle. For example, an angle of 1.0 gives thetaStart 1.0
						// + π/24, and theta goes back to 1.0.
						thetaStart = angle.Value + Math.PI / 24;
					}
					var distance = this._value(horizontalAxis, y);
					if (distance.HasValue) {
						radius = Math.PI / 24 + distance.Value;
					}
				} else {
					var angle = this._value(verticalAxis, y);
					if (angle.HasValue) {
						thetaStart = angle.Value + Math.PI / 24;
					}
					// Without swapped axes, y gives the angle from the vertical axis and x gives
					// the radius from the horizontal axis.
					radius = this._value(horizontalAxis, x);
				}
				if (!thetaStart.HasValue || !radius.HasValue) {
					return null;
				}

				var theta = thetaStart.Value - Math.PI / 24;
				// The point lies at the given polar position around the group center, that is, (cx
				// + r·cos θ, cy + r·sin θ).
				return DrawingFactory.buildPoint(this._groupView()._cx() + radius.Value * Math.cos(theta), this._groupView()._cy() + radius.Value * Math.sin(theta));
			}

			// Swapping x and y here means the horizontal axis always reads x and the vertical axis
			// always reads y below.
			if (this._groupView()._getCartesianPlotView()._isSwapedAxes()) {
				var temp = x;
				x = y;
				y = temp;
			}

			var radialAxisView = this._groupView()._verticalAxisView();
			var circularAxisView = this._groupView()._horizontalAxisView();

			if (!x.HasValue) {
				x = circularAxisView._scaleModel._minimum;
			}

			if (!y.HasValue) {
				y = radialAxisView._scaleModel._minimum;
			}

			var left = this._value(circularAxisView, x);
			var top = this._value(radialAxisView, y);
			// If either axis fails to map its value, no point is produced.
			if (!left.HasValue || !top.HasValue) {
				return null;
			}
			return DrawingFactory.buildPoint(left.Value, top.Value);
		}

		/// <summary>
		/// A radial axis view that is not horizontal reads a null value as 0 and adds its radius
		/// offset before scaling. For example, a value of 5 with an offset of 2 scales 7. Every
		/// other axis scales the value as given.
		/// </summary>
		private double? _value(IAxisView axisView, double? value) {
			if (axisView is IRadialAxisView) {
				var valueAxis = axisView as IRadialAxisView;
				if (valueAxis._getDefinition()._orientation != Orientation.Horizontal) {
					return valueAxis._scaleModel._value((value != null ? value.Value : 0) + valueAxis._getRadiusOffset());
				}
			}
			return axisView._scaleModel._value(value);
		}
	}
}
