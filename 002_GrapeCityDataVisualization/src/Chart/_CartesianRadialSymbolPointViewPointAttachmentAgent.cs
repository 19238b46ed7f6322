/*
 * Attaches annotations to symbol points of a series shown in radial or polygonal axis mode.
 * _filter accepts an object only when the point view's axis mode is one of those two.
 * pointAttachmentInfo then needs an IAnnotationPosition and calls _getPointInfo. That method takes
 * the symbol's rectangle and derives an outward direction running from the plot center to the
 * symbol's center. _onAttached pushes each attached overlay item onto the point view's list.
 */
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart {

	public class _CartesianRadialSymbolPointViewPointAttachmentAgent : _PointAttachmentAgent {
		private readonly ISymbolCartesianPointView pointViewField;
		protected ISymbolCartesianPointView _pointView() {
			return this.pointViewField;
		}

		public override bool _filter(IQueryInterface obj) {
			var axisMode = _pointView()._getAxisMode();
			var isRadial = axisMode == Options.AxisMode.Radial || axisMode == Options.AxisMode.Polygonal;
			return isRadial;
		}

		public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			// Returns null when the queried object cannot be cast to IAnnotationPosition.
			var annotationPosition = _queryInterface(obj, dq.j("騸碘", 59128)) as IAnnotationPosition;
			if (annotationPosition != null) {
				return _getPointInfo(_pointView(), annotationPosition.position);
			}

			return null;
		}

		public _CartesianRadialSymbolPointViewPointAttachmentAgent(ISymbolCartesianPointView pointView) {
			this.pointViewField = pointView;
		}

		public override void _onAttached(IOverlayItemView overlayItemView) {
			_pointView()._overlayItemViews().push(overlayItemView);
		}

		/// <summary>
		/// The axis mode is checked again on the plot view, and outside radial/polygonal mode the
		/// default info with a null point is returned.
		/// </summary>
		protected _PointAttachInfo _getPointInfo(ICartesianPointView pointView, Options.AnnotationPosition position) {
			_PointAttachInfo info = new _PointAttachInfo(null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			var rectangle = _getRectangle(pointView);
			var plotView = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
			var axisMode = plotView._getAxisMode();
			var pointCenter = rectangle.center;
			if (axisMode == Options.AxisMode.Radial || axisMode == Options.AxisMode.Polygonal) {
				var plotCenter = plotView._getCenter();
				IVector2d yDir;
				IVector2d xDir;
				// A symbol lying exactly on the plot center has no outward direction, so the
				// middle of the angular sweep is used instead.
				if (pointCenter.equalsWith(plotCenter)) {
					var radialAxisView = pointView._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView;
					var middleAngle = radialAxisView._startAngle() + radialAxisView._sweep / 2.0d;
					yDir = _Vector2dFactory._buildVector(Math.cos(middleAngle), Math.sin(middleAngle));
					xDir = _Vector2dFactory._buildVector(Math.cos(middleAngle + Math.PI / 2.0d), Math.sin(middleAngle + Math.PI / 2.0d));
				} else {
					// yDir is the center-to-symbol offset, e.g. center (0, 0) and symbol (3, 4)
					// give (3, 4), and xDir is its perpendicular.
					yDir = _Vector2dFactory._buildVector(pointCenter.x - plotCenter.x, pointCenter.y - plotCenter.y);
					xDir = yDir._perpendicular(false);
				}

				// Outside moves half the rectangle height along yDir and Inside moves the same
				// distance back, so a height of 10 gives a 5-unit shift; positions not listed
				// leave the point null.
				switch (position) {
					case Options.AnnotationPosition.Center: {
						info.point = pointCenter.clone();
						break;
					}
					case Options.AnnotationPosition.Outside: {
						var outsidePoint = _Vector2dUtility._endPoint(pointCenter.x, pointCenter.y, yDir, rectangle.height / 2.0d);
						info.point = DrawingFactory.buildPoint(outsidePoint._x, outsidePoint._y);
						break;
					}
					case Options.AnnotationPosition.Inside: {
						var insidePoint = _Vector2dUtility._endPoint(pointCenter.x, pointCenter.y, yDir, -rectangle.height / 2.0d);
						info.point = DrawingFactory.buildPoint(insidePoint._x, insidePoint._y);
						break;
					}
				}

				info.xDir = xDir;
				// The angle between yDir and the horizontal vector is what _getXYDirection uses to
				// pick the offset directions.
				var directionAngle = yDir._angle(_Vector2dFactory._buildHorizontalVector());
				var direction = _AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView(), directionAngle);
				info.xOffsetDir = direction.xDir;
				info.yDir = yDir;
				info.yOffsetDir = direction.yDir;
			}

			return info;
		}

	}
}
