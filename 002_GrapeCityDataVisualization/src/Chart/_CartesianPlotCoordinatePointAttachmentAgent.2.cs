/*
 * Works out where an annotation bound to a coordinate value attaches inside a cartesian group
 * view. pointAttachmentInfo needs both ICoordinateValue and IAnnotationPosition from the queried
 * object. A centered value attaches at the group center (_cx, _cy). Any other value goes to
 * _pointAttachmentInfoByOverlayCoordinate, which maps x and y through the axes' scale models with
 * _scaleValue. Radial and polygonal axis modes treat the scaled values as an angle and a radial
 * distance from the center. Other modes use the axis directions, adjusted by placement.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	using _BaseCartesianPlotCoordinatePointAttachmentAgent = _PointAttachmentAgent;
	public class _CartesianPlotCoordinatePointAttachmentAgent : _BaseCartesianPlotCoordinatePointAttachmentAgent {
		/// <summary>
		/// Set once by the constructor; every center, axis and axis-mode lookup below goes through
		/// it.
		/// </summary>
		readonly ICartesianGroupView groupView;
		protected ICartesianGroupView _groupView() {
			return this.groupView;
		}
		public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			var value = _queryInterface(obj, "ICoordinateValue") as ICoordinateValue;
			var annotationPosition = _queryInterface(obj, "IAnnotationPosition") as IAnnotationPosition;
			// Returns null when either interface is missing, so callers must handle null.
			if (value == null || annotationPosition == null) {
				return null;
			}
			if (value._center()) {
				var dirs = AnnotationLib._getXYDirection(this._groupView(), null);
				IVector2d xDir = null;
				IVector2d yDir = null;
				var axisMode = this._groupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
				// In radial and polygonal modes, yDir points at the vertical axis's start angle
				// plus its sweep divided by ds.d(24), and xDir points at that angle plus PI /
				// ds.d(24). The offset directions are replaced by a horizontal vector and
				// (ds.d(0), ds.d(1)).
				if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal) {
					var verticalAxisView = this._groupView()._verticalAxisView() as IRadialAxisView;
					var start = verticalAxisView._startAngle() + verticalAxisView._sweep / ds.d(24);
					xDir = _Vector2dFactory._buildVector(Math.cos(start + Math.PI / ds.d(24)), Math.sin(start + Math.PI / ds.d(24)));
					dirs.xDir = _Vector2dFactory._buildHorizontalVector();
					dirs.yDir = _Vector2dFactory._buildVector(ds.d(0), ds.d(1));
					yDir = _Vector2dFactory._buildVector(Math.cos(start), Math.sin(start));
				} else {
					xDir = dirs.xDir;
					yDir = dirs.yDir;
				}

				return new PointAttachInfo(
					DrawingFactory.buildPoint(this._groupView()._cx(), this._groupView()._cy()),
					xDir,
					yDir,
					dirs.xDir,
					dirs.yDir);
			}
			// The raw coordinate values are passed through unscaled; scaling happens inside the
			// helper.
			return this._pointAttachmentInfoByOverlayCoordinate(value.x, value.y, annotationPosition.placement, annotationPosition.position);

		}
		public _CartesianPlotCoordinatePointAttachmentAgent(ICartesianGroupView groupView) {
			this.groupView = groupView;
		}

		PointAttachInfo _pointAttachmentInfoByOverlayCoordinate(double p0, double p1, Placement placement, AnnotationPosition position) {
			// The defaults, with a null point, are what comes back when scaling fails, so callers
			// can receive a result with no point.
			var result = new PointAttachInfo(
				null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			var axisMode = this._groupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
			if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal) {
				// ux is used as an angle and vx as a distance from the center.
				double? ux = null, vx = null;
				// Axis
				var yAxis = this._groupView()._verticalAxisView();
				var xAxis = this._groupView()._horizontalAxisView();

				// Coordinate
				if (this._groupView()._getCartesianPlotView()._isSwapedAxes()) {
					ux = this._scaleValue(yAxis, p0);
					var wx = this._scaleValue(xAxis, p1);
					if (wx != null) {
						var start = Math.PI / ds.d(24);
						vx = start + wx.Value;
					}
				}
				else {
					ux = this._scaleValue(yAxis, p1);
					vx = this._scaleValue(xAxis, p0);
				}

				// The offset directions are taken only when an angle exists. If either value is
				// missing, the result returns with a null point.
				var vector = AnnotationLib._getXYDirection(this._groupView(), ux);
				if (ux != null) {
					result.xOffsetDir = vector.xDir;
					result.yOffsetDir = vector.yDir;
				}
				if (ux == null || vx == null) {
					return result;
				}

				result.yDir = _Vector2dFactory._buildVector(Math.cos(ux), Math.sin(ux));
				result.xDir = _Vector2dFactory._buildVector(Math.cos(ux + Math.PI / ds.d(24)), Math.sin(ux + Math.PI / ds.d(24)));
				// The point is the center plus vx along the angle. For example, center (100, 100),
				// ux = 0 and vx = 50 give (150, 100).
				result.point = DrawingFactory.buildPoint(this._groupView()._cx() + vx.Value * Math.cos(ux), this._groupView()._cy() + vx.Value * Math.sin(ux));
				return result;
			}

			// The swap means that from here on p0 always goes to the horizontal axis and p1 to the
			// vertical axis.
			if (this._groupView()._getCartesianPlotView()._isSwapedAxes()) {
				var t = p0;
				p0 = p1;
				p1 = t;
			}
			var axisXdir = AnnotationLib._getXYDirection(this._groupView(), null);
			result.xOffsetDir = axisXdir.xDir;
			result.xDir = axisXdir.xDir;
			result.yOffsetDir = axisXdir.yDir;
			result.yDir = axisXdir.yDir;
			var ax = this._groupView()._verticalAxisView();
			var bx = this._groupView()._horizontalAxisView();
			var yx = this._scaleValue(bx, p0);
			var wx2 = this._scaleValue(ax, p1);
			// For Center position and for Auto placement, a negative p1, such as -3, reverses
			// yDir. Explicit placements instead replace both directions with fixed vectors, and
			// any other placement keeps the axis directions.
			if (position == AnnotationPosition.Center) {
				result.yDir = p1 < ds.d(0) ? axisXdir.yDir._reverse() : result.yDir;
			} else {
				switch (placement) {
					case Placement.Auto:
						result.yDir = p1 < ds.d(0) ? axisXdir.yDir._reverse() : result.yDir;
						break;
					case Placement.Top:
						result.yDir = _Vector2dFactory._buildVerticalVector();
						result.xDir = _Vector2dFactory._buildHorizontalVector();
						break;
					case Placement.Left:
						result.yDir = _Vector2dFactory._buildVector(ds.d(25), ds.d(0));
						result.xDir = _Vector2dFactory._buildVerticalVector();
						break;
					case Placement.Right:
						result.yDir = _Vector2dFactory._buildHorizontalVector();
						result.xDir = _Vector2dFactory._buildVector(ds.d(0), ds.d(1));
						break;
					case Placement.Bottom:
						result.yDir = _Vector2dFactory._buildVector(ds.d(0), ds.d(1));
						result.xDir = _Vector2dFactory._buildVector(ds.d(25), ds.d(0));
						break;
				}
			}
			// If the cross product of yDir and xDir is negative, xDir is reversed, so every
			// placement ends with the same orientation between the pair.
			if (result.yDir._cross(result.xDir) < ds.d(0)) {
				result.xDir = result.xDir._reverse();
			}
			// The point is set only when both axes produced a scaled value; otherwise it stays
			// null.
			if (yx != null && wx2 != null) {
				result.point = DrawingFactory.buildPoint(yx.Value, wx2.Value);
			}

			return result;
		}

		/// <summary>
		/// For a radial axis view whose definition orientation is Outside, _getRadiusOffset is
		/// added before scaling. For example, position 10 with an offset of 5 scales 15. Every
		/// other axis scales the position as given.
		/// </summary>
		double? _scaleValue(IAxisView axis, double position) {
			if (axis as IRadialAxisView is IRadialAxisView axisView) {
				if (axisView._getDefinition()._orientation == AxisOrientation.Outside) {
					return axisView._scaleModel._value(position + axisView._getRadiusOffset());
				}
			}

			return axis._scaleModel._value(position);
		}
	}


}
