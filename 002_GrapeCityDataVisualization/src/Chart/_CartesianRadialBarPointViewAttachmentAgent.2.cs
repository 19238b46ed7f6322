/*
 * Supplies donut attachment geometry for one radial bar point view. The point's center, radii,
 * start angle and sweep angle go through the point view's donut-shape calculation, and the result
 * is copied into a DonutAttachInfo along with the group's axis swap and reversal flags. Overlay
 * items attached through this agent are recorded on the point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class _CartesianRadialBarPointViewAttachmentAgent : _DonutAttachmentAgent {
		readonly IBarRadialCartesianPointView _barPointView;

		protected IBarRadialCartesianPointView _pointView() {
			return this._barPointView;
		}

		/// <summary>
		/// The obj argument is ignored, and the geometry always comes from the point view given to
		/// the constructor.
		/// </summary>
		public override DonutAttachInfo donutAttachmentInfo(IQueryInterface obj) {
			return this._donutAttachInfo(this._pointView());
		}

		public _CartesianRadialBarPointViewAttachmentAgent(IBarRadialCartesianPointView pointView) {
			this._barPointView = pointView;
		}

		public override void _onAttached(IOverlayItemView overlayItemView) {
			this._pointView()._overlayItemViews().push(overlayItemView);
		}

		private DonutAttachInfo _donutAttachInfo(IBarRadialCartesianPointView pointView) {
			// A null point view yields null info instead of throwing.
			if (pointView == null) {
				return null;
			}
			var donutAttach = new DonutAttachInfo();
			var groupView = pointView._getCartesianSeriesView()._getCartesianGroupView();
			var shape = pointView._calculateDonutShapeInfo(pointView._getCenter().x, pointView._getCenter().y, pointView._getRadius(), pointView._getInnerRadius(), pointView._getStartAngle(), pointView._getSweepAngle());
			donutAttach.startAngle = shape.startAngle;
			donutAttach.radius = shape.radius;
			donutAttach.sweep = shape.sweepAngle;
			donutAttach.center = shape.center.clone();
			donutAttach.innerRadius = shape.innerRadius;
			// The swap and reversal flags come from the point's own cartesian group.
			donutAttach.swapAxes = groupView._getCartesianPlotView()._isSwapedAxes();
			donutAttach.xReversed = AnnotationLib._xReversed(groupView);
			donutAttach.yReversed = AnnotationLib._yReversed(groupView);
			return donutAttach;
		}

	}
}
