/*
 * Attaches annotations with Auto placement to symbol points in cartesian charts that are not
 * radial or polygonal. _filter and pointAttachmentInfo both require an IAnnotationPosition whose
 * placement is Auto. _getPointAttachInfo then sets yDir along the axis direction, reversed for
 * points that are not positive. It anchors the annotation at the center or on an edge of the
 * symbol's rectangle. Radial and polygonal axis modes yield null, and _onAttached pushes each
 * overlay item onto the point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {

	public class _CartesianSymbolPointViewAutoPointAttachmentAgent : _PointAttachmentAgent {
		private readonly ISymbolCartesianPointView pointViewField;
		protected ISymbolCartesianPointView _pointView() {
			return this.pointViewField;
		}

		/// <summary>
		/// A null position counts as not Auto.
		/// </summary>
		private bool isAutoPlacement(IAnnotationPosition annotationPosition) {
			return annotationPosition != null && annotationPosition.placement == Options.Placement.Auto;
		}

		public override bool _filter(IQueryInterface obj) {
			var annotationPosition = _queryInterface(obj, dq.j("驉碗", 58900)) as IAnnotationPosition;
			return this.isAutoPlacement(annotationPosition);
		}

		public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			var annotationPosition = _queryInterface(obj, dq.j("騹碗", 60530)) as IAnnotationPosition;
			if (this.isAutoPlacement(annotationPosition)) {
				return _getPointAttachInfo(_pointView(), annotationPosition.position);
			}

			return null;
		}

		public _CartesianSymbolPointViewAutoPointAttachmentAgent(ISymbolCartesianPointView pointView) {
			this.pointViewField = pointView;
		}

		public override void _onAttached(IOverlayItemView overlayItemView) {
			_pointView()._overlayItemViews().push(overlayItemView);
		}

		protected _PointAttachInfo _getPointAttachInfo(ICartesianPointView pointView, Options.AnnotationPosition position) {
			var info = new _PointAttachInfo(null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			var axisMode = pointView._getAxisMode();
			if (axisMode != Options.AxisMode.Polygonal && axisMode != Options.AxisMode.Radial) {
				var direction = _AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView(), default(double?));
				info.xOffsetDir = direction.xDir;
				info.xDir = direction.xDir;
				info.yOffsetDir = direction.yDir;
				// A point that is not positive reverses yDir, so the annotation runs the opposite
				// way from positive points.
				if (pointView._isPositive()) {
					info.yDir = direction.yDir;
				} else {
					info.yDir = direction.yDir._reverse();
				}

				// Same handedness rule as the coordinate agent: reverse xDir when yDir × xDir is
				// negative.
				if (info.yDir._cross(info.xDir) < 0.0d) {
					info.xDir = info.xDir._reverse();
				}

				var rectangle = _getRectangle(pointView);
				info.point = rectangle.center.clone();
				// Hidden points and the Center position keep the anchor at the rectangle center.
				if (pointView._isVisible() && position != Options.AnnotationPosition.Center) {
					// A yDir with zero y component moves the anchor along x, and any other yDir
					// moves it along y; for yDir (1, 0), Outside picks rectangle.left and Inside
					// picks rectangle.right.
					if (info.yDir._y == 0.0d) {
						if (info.yDir._x > 0.0d) {
							if (position == Options.AnnotationPosition.Outside) {
								info.point.x = rectangle.left;
							} else {
								info.point.x = rectangle.right;
							}
						} else {
							if (position == Options.AnnotationPosition.Outside) {
								info.point.x = rectangle.right;
							} else {
								info.point.x = rectangle.left;
							}
						}
					} else {
						if (info.yDir._y > 0.0d) {
							if (position == Options.AnnotationPosition.Outside) {
								info.point.y = rectangle.top;
							} else {
								info.point.y = rectangle.bottom;
							}
						} else {
							if (position == Options.AnnotationPosition.Outside) {
								info.point.y = rectangle.bottom;
							} else {
								info.point.y = rectangle.top;
							}
						}
					}
				}

				return info;
			}

			// Radial and polygonal axis modes get no attachment info from this agent.
			return null;
		}

	}
}
