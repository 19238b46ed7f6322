/*
 * Attaches overlay items to the bounding rectangle of one Cartesian point view, which is fixed at
 * construction. The rectangle is read through an overridable helper, and each attached overlay
 * item is appended to the view's own overlay list. This base gives no attach info, so subclasses
 * must supply it.
 */
using GrapeCity.DataVisualization.TypeScript;



namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPointViewRectangleAttachmentAgent : _RectAttachmentAgent
    {
        protected readonly ICartesianPointView _pointView;

        public _CartesianPointViewRectangleAttachmentAgent(ICartesianPointView pointView)
        {
            this._pointView = pointView;
        }

        protected virtual IRectangle _getRectangle(ICartesianPointView pointView)
        {
            IRectangle rect = pointView._getBoundingRectangle();
            // A missing bounding rectangle is replaced by an empty one, so callers get a rectangle
            // instead of null.
            if (!(rect != null))
            {
                return _DrawingUtility._buildEmptyRectangle();
            }

            return rect;
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return null;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
            this._pointView._overlayItemViews().push(new IOverlayItemView[] {overlayItemView}
            );
        }
    }
}
