/*
 * Works out where an annotation tied to a data coordinate attaches inside a cartesian group, and
 * which directions it lays out along. pointAttachmentInfo needs the object to expose both
 * ICoordinateValue and IAnnotationPosition. A centered coordinate anchors at the group's center
 * (cx, cy). Any other coordinate goes to buildCoordinateInfo, which maps x and y through the axes'
 * scale models via axisValue. In radial and polygonal axis modes the two mapped values become an
 * angle and a radius around the center. Other modes use them directly as pixel x and y, with
 * directions chosen from the placement.
 */
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart {

	public class _CartesianPlotCoordinatePointAttachmentAgent : _PointAttachmentAgent {
		private readonly ICartesianGroupView groupViewField;
		protected ICartesianGroupView _groupView() {
			return this.groupViewField;
		}

		/// <summary>
		/// Returns null unless obj exposes both ICoordinateValue and IAnnotationPosition.
		/// </summary>
		public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			var coordinateValue = _queryInterface(obj, "ICoordinateValue") as ICoordinateValue;
			var annotationPosition = _queryInterface(obj, "IAnnotationPosition") as IAnnotationPosition;
			if (coordinateValue != null && annotationPosition != null) {
				if (coordinateValue._center()) {
					_XYDirection centerDirection = _AnnotationLib._getXYDirection(_groupView(), default(double?));
					IVector2d centerXDir;
					IVector2d centerYDir;
					var groupAxisMode = _groupView()._getAxisMode();
					// In radial or polygonal mode the layout directions follow the middle of the
					// angular sweep: start 0 and sweep 2π give middle angle π, so yDir is (-1, 0)
					// and xDir, rotated by π/2, is (0, -1); the offset directions are replaced
					// with fixed horizontal and (0, 1) vectors.
					if (groupAxisMode == Options.AxisMode.Radial || groupAxisMode == Options.AxisMode.Polygonal) {
						var radialAxisView = _groupView()._verticalAxisView() as IRadialAxisView;
						var middleAngle = radialAxisView._startAngle() + radialAxisView._sweep / 2.0d;
						centerXDir = _Vector2dFactory._buildVector(Math.cos(middleAngle + Math.PI / 2.0d), Math.sin(middleAngle + Math.PI / 2.0d));
						centerYDir = _Vector2dFactory._buildVector(Math.cos(middleAngle), Math.sin(middleAngle));
						centerDirection.xDir = _Vector2dFactory._buildHorizontalVector();
						centerDirection.yDir = _Vector2dFactory._buildVector(0.0d, 1.0d);
					} else {
						centerXDir = centerDirection.xDir;
						centerYDir = centerDirection.yDir;
					}

					// Constructor order is point, xDir, yDir, xOffsetDir, yOffsetDir, so the
					// layout pair comes from the sweep and the offset pair from centerDirection.
					return new _PointAttachInfo(DrawingFactory.buildPoint(_groupView()._cx(), _groupView()._cy()), centerXDir, centerYDir, centerDirection.xDir, centerDirection.yDir);
				}

				return this.buildCoordinateInfo(coordinateValue.x, coordinateValue.y, annotationPosition.placement, annotationPosition.position);
			}

			return null;
		}

		public _CartesianPlotCoordinatePointAttachmentAgent(ICartesianGroupView groupView) {
			this.groupViewField = groupView;
		}

		/// <summary>
		/// Starts from horizontal/vertical defaults with a null point, and the point is only filled
		/// in when both coordinates map through their axes.
		/// </summary>
		private _PointAttachInfo buildCoordinateInfo(double x, double y, Options.Placement placement, Options.AnnotationPosition position) {
			var info = new _PointAttachInfo(null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			// Axis mode is read here from the plot definition, while pointAttachmentInfo reads it
			// from the group view.
			var axisMode = _groupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
			if (axisMode == Options.AxisMode.Radial || axisMode == Options.AxisMode.Polygonal) {
				double? angle = null;
				double? radius = null;
				IAxisView radialVerticalAxis = _groupView()._verticalAxisView();
				IAxisView radialHorizontalAxis = _groupView()._horizontalAxisView();
				// With swapped axes, x is measured on the vertical (angular) axis and y on the
				// horizontal one; otherwise y gives the angle and x the radius.
				if (_groupView()._getSwapAxes()) {
					angle = this.axisValue(radialVerticalAxis, x);
					var horizontalValue = this.axisValue(radialHorizontalAxis, y);
					if (horizontalValue != null) {
						radius = Math.PI / 2.0d + horizontalValue.Value;
					}
				} else {
					angle = this.axisValue(radialVerticalAxis, y);
					radius = this.axisValue(radialHorizontalAxis, x);
				}

				_XYDirection radialDirection = _AnnotationLib._getXYDirection(_groupView(), angle);
				// Offset directions follow the angle whenever one exists, even if the radius could
				// not be mapped.
				if (angle != null) {
					info.yOffsetDir = radialDirection.yDir;
					info.xOffsetDir = radialDirection.xDir;
				}

				// The point is center plus radius·(cos, sin): center (100, 100), radius 50 and
				// angle 0 give (150, 100); yDir points outward along the angle and xDir is yDir
				// rotated by π/2.
				if (angle != null && radius != null) {
					info.yDir = _Vector2dFactory._buildVector(Math.cos(angle), Math.sin(angle));
					info.xDir = _Vector2dFactory._buildVector(Math.cos(angle + Math.PI / 2.0d), Math.sin(angle + Math.PI / 2.0d));
					info.point = DrawingFactory.buildPoint(_groupView()._cx() + radius.Value * Math.cos(angle),
						 _groupView()._cy() + radius.Value * Math.sin(angle));
				}

				return info;
			}

			// After the swap, x always belongs to the horizontal axis and y to the vertical one.
			if (_groupView()._getSwapAxes()) {
				var swapped = x;
				x = y;
				y = swapped;
			}

			var direction = _AnnotationLib._getXYDirection(_groupView(), default(double?));
			var horizontalAxisView = _groupView()._horizontalAxisView();
			var verticalAxisView = _groupView()._verticalAxisView();
			double? pointX = this.axisValue(horizontalAxisView, x);
			double? pointY = this.axisValue(verticalAxisView, y);
			info.yOffsetDir = direction.yDir;
			info.xOffsetDir = direction.xDir;
			info.yDir = direction.yDir;
			info.xDir = direction.xDir;
			// Center position and Auto placement reverse yDir when y is below zero, so a value of
			// -3 gets the opposite vertical direction from a value of 3.
			if (position == Options.AnnotationPosition.Center) {
				info.yDir = y < 0.0d ? direction.yDir._reverse() : info.yDir;
			} else {
				// Fixed placements replace both directions, for example Left gives yDir (-1, 0)
				// with a vertical xDir; a placement not listed keeps the directions taken from
				// direction.
				switch (placement) {
					case Options.Placement.Auto:
						info.yDir = y < 0.0d ? direction.yDir._reverse() : info.yDir;
						break;
					case Options.Placement.Top:
						info.yDir = _Vector2dFactory._buildVerticalVector();
						info.xDir = _Vector2dFactory._buildHorizontalVector();
						break;
					case Options.Placement.Left:
						info.yDir = _Vector2dFactory._buildVector(-1.0d, 0.0d);
						info.xDir = _Vector2dFactory._buildVerticalVector();
						break;
					case Options.Placement.Right:
						info.yDir = _Vector2dFactory._buildHorizontalVector();
						info.xDir = _Vector2dFactory._buildVector(0.0d, 1.0d);
						break;
					case Options.Placement.Bottom:
						info.yDir = _Vector2dFactory._buildVector(0.0d, 1.0d);
						info.xDir = _Vector2dFactory._buildVector(-1.0d, 0.0d);
						break;
				}
			}

			// When the cross product of yDir with xDir is negative, xDir is reversed so every
			// result ends up with the same handedness.
			if (info.yDir._cross(info.xDir) < 0.0d) {
				info.xDir = info.xDir._reverse();
			}

			// The point stays null if either axis returns null for its value.
			if (pointX != null && pointY != null) {
				info.point = DrawingFactory.buildPoint(pointX.Value, pointY.Value);
			}

			return info;
		}

		/// <summary>
		/// Vertical radial axes add the radius offset before scaling, and all other axes scale the
		/// value unchanged; the scale model's result, which may be null, is passed through.
		/// </summary>
		private double? axisValue(IAxisView axisView, double value) {
			if (axisView is IRadialAxisView) {
				var radialAxisView = axisView as IRadialAxisView;
				if (radialAxisView._getDefinition()._orientation == Orientation.Vertical) {
					var radialValue = radialAxisView._scaleModel._value(value + radialAxisView._getRadiusOffset());
					return radialValue;
				}
			}

			var axisValue = axisView._scaleModel._value(value);
			return axisValue;
		}
	}
}
