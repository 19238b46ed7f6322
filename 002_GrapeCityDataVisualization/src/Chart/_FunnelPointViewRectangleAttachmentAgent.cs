/*
 * Produces the rectangle an annotation attaches to for a funnel point. The public override ignores
 * its argument and measures the inherited _pointView, using the group view's axis directions to
 * orient the rectangle and the point's own auto directions for AutoXDir and AutoYDir.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FunnelPointViewRectangleAttachmentAgent : _CartesianPointViewRectangleAttachmentAgent
    {
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return rectAttachmentInfo(_pointView);
        }

        private _RectangleAttachInfo rectAttachmentInfo(ICartesianPointView pointView)
        {
            var dirInfo = _AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
            var xDir = dirInfo.xDir;
            var yDir = dirInfo.yDir;
            var rect = _getRectangle(pointView);
            // A zero or negative size is replaced by 62, so the rectangle passed on always has a
            // positive width and height.
            if (rect.width <= 0)
                rect.width = 62;
            if (rect.height <= 0)
                rect.height = 62;
            var attachInfo = _AnnotationLib._getRotateRectangleFromRectAndDir(xDir, yDir, rect);
            dirInfo = _AnnotationLib._PointAutoDirectionBuilder(pointView);
            attachInfo.AutoXDir = dirInfo.xDir;
            attachInfo.AutoYDir = dirInfo.yDir;
            return attachInfo;

        }

        public _FunnelPointViewRectangleAttachmentAgent(IFunnelPointView pointView) : base(pointView) { }
    }

}
