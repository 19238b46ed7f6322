/*
 * Attaches annotations to a symbol point view in radial or polar plots. _filter accepts only those
 * two axis modes. pointAttachmentInfo requires an IAnnotationPosition and delegates to
 * _getPointInfo. That method builds the vector from the plot center to the symbol's rectangle
 * center and places the point at that center, or outward or inward along the vector. _onAttached
 * records each attached overlay item view on the point view.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	using _BaseCartesianRadialSymbolPointViewPointAttachmentAgent = _PointAttachmentAgent;
	public class _CartesianRadialSymbolPointViewPointAttachmentAgent : _BaseCartesianRadialSymbolPointViewPointAttachmentAgent {
		readonly ISymbolCartesianPointView pointView;
		protected ISymbolCartesianPointView _pointView() {
			return this.pointView;
		}
		/// <summary>
		/// True only for Radial or Polar axis mode; any other mode is rejected.
		/// </summary>
		public override bool _filter(IQueryInterface obj) {
			var axisMode = this._pointView()._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView()._getCartesianPlotDefinition()._getAxisMode();
			if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polar) {
				return true;
			}

			return false;
		}
		public override PointAttachInfo pointAttachmentInfo(IQueryInterface obj) {
			var annotationPosition = _queryInterface(obj, "IAnnotationPosition") as IAnnotationPosition;
			if (annotationPosition != null) {
				return _getPointInfo(this._pointView(), annotationPosition.position);
			}

			return null;
		}
		public _CartesianRadialSymbolPointViewPointAttachmentAgent(ISymbolCartesianPointView pointView) {
			this.pointView = pointView;
		}
		public override void _onAttached(IOverlayItemView overlayItemView) {
			// Appends to the point view's own overlay list, so the point view keeps track of the
			// items attached to it.
			ArrayExtension.push(this._pointView()._overlayItemViews(), new[] { overlayItemView });
		}
		protected PointAttachInfo _getPointInfo(ICartesianPointView pointView, AnnotationPosition position) {
			var result = new PointAttachInfo(
				null, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector());
			var rect = _getRectangle(pointView);
			var cartesianPlotModel = pointView._getCartesianSeriesView()._getCartesianGroupView()._getCartesianPlotView();
			var axisMode = cartesianPlotModel._getCartesianPlotDefinition()._getAxisMode();
			// Outside radial and polar modes, the defaults come back with a null point.
			if (axisMode != AxisMode.Radial && axisMode != AxisMode.Polar) {
				return result;
			}
			var anchor = cartesianPlotModel._getCenter();
			var center = rect.center;
			IVector2d vector;
			IVector2d direction;
			// When the symbol sits exactly on the plot center, the center-to-symbol vector has no
			// length, so both directions come from the vertical axis's start angle instead.
			if (center.equalsWith(anchor)) {
				var verticalAxisView = pointView._getCartesianSeriesView()._getCartesianGroupView()._verticalAxisView() as IRadialAxisView;
				var start = verticalAxisView._startAngle() + verticalAxisView._sweep / ds.d(24);
				direction = _Vector2dFactory._buildVector(Math.cos(start + Math.PI / ds.d(24)), Math.sin(start + Math.PI / ds.d(24)));
				vector = _Vector2dFactory._buildVector(Math.cos(start), Math.sin(start));
			}
			else {
				// Otherwise yDir runs from the plot center to the symbol, and xDir is its
				// perpendicular.
				vector = _Vector2dFactory._buildVector(center.x - anchor.x, center.y - anchor.y);
				direction = vector._perpendicular(false);
			}

			// Outside moves along the vector by rect.height / ds.d(24), and Inside moves the same
			// distance the other way. Any other position leaves the point null.
			switch (position) {
				case AnnotationPosition.Center:
					result.point = center.clone();
					break;
				case AnnotationPosition.Outside:
					var start = _Vector2dUtility._endPoint(center.x, center.y, vector, rect.height / ds.d(24));
					result.point = DrawingFactory.buildPoint(start._x, start._y);
					break;
				case AnnotationPosition.Inside:
					var end = _Vector2dUtility._endPoint(center.x, center.y, vector, -rect.height / ds.d(24));
					result.point = DrawingFactory.buildPoint(end._x, end._y);
					break;
			}

			result.xDir = direction;

			result.yDir = vector;
			// The vector's angle against the horizontal is passed to _getXYDirection, which
			// supplies the offset directions.
			var m = vector._angle(_Vector2dFactory._buildHorizontalVector());
			var cartesianGroupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
			var a = AnnotationLib._getXYDirection(cartesianGroupView, m);
			result.xOffsetDir = a.xDir;
			result.yOffsetDir = a.yDir;
			return result;
		}
	}


}
