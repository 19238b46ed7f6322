/*
 * Attaches annotations with Auto placement to symbol point views in plots that are neither radial
 * nor polar. _filter and pointAttachmentInfo both require Auto placement. _getPointAttachInfo
 * takes the axis directions and reverses yDir for points that are not positive. It then keeps xDir
 * on the consistent side and starts the point at the symbol rectangle's center. Unless the
 * position is Center or the view is hidden, it moves the point to the edge yDir points toward
 * (Outside) or the opposite edge (Inside).
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	using _BaseCartesianSymbolPointViewAutoPointAttachmentAgent = _PointAttachmentAgent;
	public class _CartesianSymbolPointViewAutoPointAttachmentAgent : _BaseCartesianSymbolPointViewAutoPointAttachmentAgent {
		readonly ISymbolCartesianPointView pointView;
		protected ISymbolCartesianPointView _pointView() {
			return this.pointView;
		}
		bool _isAutoPlacement(IAnnotationPosition m) {
			// A null position counts as not Auto.
			if (m != null && m.placement == Placement.Auto) {
				return true;
			}

			return false;
		}
		public override bool _filter(IQueryInterface obj) {
			var annotationPosition = _queryInterface(obj, "Annotations.IPosition") as IAnnotationPosition;
			return this._isAutoPlacement(annotationPosition);
		}
		public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			var annotationPosition = _queryInterface(obj, "IAnnotationPosition") as IAnnotationPosition;
			// Returns null for anything other than Auto placement.
			return (this._isAutoPlacement(annotationPosition)) ? _getPointAttachInfo(this._pointView(), annotationPosition.position) : null;
		}
		public _CartesianSymbolPointViewAutoPointAttachmentAgent(ISymbolCartesianPointView pointView) {
			this.pointView = pointView;
		}
		public override void _onAttached(IOverlayItemView overlayItemView) {
			ArrayExtension.push(this._pointView()._overlayItemViews(), new[] { overlayItemView });
		}
		protected PointAttachInfo _getPointAttachInfo(ICartesianPointView pointView, AnnotationPosition position) {

			var result = new PointAttachInfo(null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			var axisMode = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
			// Radial and polar modes return null here rather than a default result.
			if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polar) {
				return null;
			}
			var vector = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView(), null);
			result.xOffsetDir = vector.xDir;
			result.xDir = vector.xDir;
			result.yOffsetDir = vector.yDir;
			result.yDir = vector.yDir;

			// A point that is not positive reverses yDir, so the annotation faces the opposite way
			// along the value axis.
			if (!pointView._isPositive()) {
				result.yDir = vector.yDir._reverse();
			}

			// Uses the same cross-product rule as the coordinate agent to keep xDir on the
			// consistent side of yDir.
			if (result.yDir._cross(result.xDir) < ds.d(0)) {
				result.xDir = result.xDir._reverse();
			}


			var rect = _getRectangle(pointView);
			result.point = rect.center.clone();
			// A hidden symbol or Center position stays at the rectangle center.
			if (!pointView._isVisible() || position == AnnotationPosition.Center) {
				return result;
			}

			// A zero y component means yDir is horizontal, so only x moves. For example, yDir (1,
			// 0) puts Outside at rect.right and Inside at rect.left. Any position other than
			// Inside behaves like Outside.
			if (result.yDir._y == ds.d(0)) {
				if (result.yDir._x > ds.d(0)) {
					if (position == AnnotationPosition.Inside) {
						result.point.x = rect.left;
					} else {
						result.point.x = rect.right;
					}
				} else {
					if (position == AnnotationPosition.Inside) {
						result.point.x = rect.right;
					} else {
						result.point.x = rect.left;
					}
				}


			} else {
				// If yDir has a positive y, Outside goes to rect.bottom and Inside to rect.top. A
				// negative y does the reverse.
				if (result.yDir._y > ds.d(0)) {
					if (position == AnnotationPosition.Inside) {
						result.point.y = rect.top;
					} else {
						result.point.y = rect.bottom;
					}

				} else {
					if (position == AnnotationPosition.Inside) {
						result.point.y = rect.bottom;
					} else {
						result.point.y = rect.top;
					}

				}
			}

			return result;
		}
	}

}
