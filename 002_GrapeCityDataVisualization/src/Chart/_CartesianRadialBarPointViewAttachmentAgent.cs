using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace  GrapeCity.DataVisualization.Chart {
    /// <remarks>
    /// Represents a cartesian radial bar point view attachment agent.
    /// </remarks>
    public class _CartesianRadialBarPointViewAttachmentAgent : _DonutAttachmentAgent {
        /// <summary>
        /// The radial bar point view.
        /// </summary>
        private readonly IBarRadialCartesianPointView _barPointView;

        protected IBarRadialCartesianPointView _pointView() {
            return this._barPointView;
        }

        /// <summary>
        /// Get the donut attachment information of this agent.
        /// </summary>
        /// <param name="obj">The object to attach.</param>
        public override _DonutAttachInfo donutAttachmentInfo(IQueryInterface obj) {
            return this._buildDonutAttachInfo(_pointView());
        }

        /// <summary>
        /// Create a _CartesianRadialBarPointViewAttachmentAgent with the specified pointview.
        /// </summary>
        /// <param name="pointView">The point view to witch the attachment agent attach.</param>
        public _CartesianRadialBarPointViewAttachmentAgent( IBarRadialCartesianPointView pointView ) {
            this._barPointView = pointView;
        }

        /// <summary>
        /// Called when a overlay item view attach to the agent.
        /// </summary>
        /// <param name="overlayItemView">The overlay item view to attach.</param>
        public override void _onAttached(IOverlayItemView overlayItemView ) {
            List<IOverlayItemView> views = _pointView()._overlayItemViews();
            ArrayExtension.push(views, overlayItemView );
        }

        private _DonutAttachInfo _buildDonutAttachInfo( IBarRadialCartesianPointView pointView ) {
            if ( ( pointView != null ) ) {
                ICartesianGroupView cgv = pointView._getCartesianSeriesView()._getCartesianGroupView();
                _DonutAttachInfo info = new _DonutAttachInfo();
                IDonutShape ds = pointView._calculateDonutShapeInfo( pointView._getCenter().x, pointView._getCenter().y, pointView._getRadius(), pointView._getInnerRadius(), pointView._getStartAngle(), pointView._getSweepAngle() );
                info.startAngle = ds.startAngle;
                info.radius = ds.radius;
                info.sweep = ds.sweepAngle;
                info.center = ds.center.clone();
                info.innerRadius = ds.innerRadius;
                info.swapAxes = pointView._getSwapAxes();
                info.xReversed = _AnnotationLib._xReversed(cgv);
                info.yReversed = _AnnotationLib._yReversed(cgv);
                return info;
            }

            return null;
        }
    }
}
