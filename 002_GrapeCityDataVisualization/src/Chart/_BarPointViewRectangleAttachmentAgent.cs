/*
 * Works out where an annotation attaches to a bar point. It takes the point's rectangle and gives
 * any side of zero or less a fallback size. It then rotates the rectangle into the group's axis
 * directions and fills in the point's own automatic directions.
 */
namespace GrapeCity.DataVisualization.Chart {
    public class _BarPointViewRectangleAttachmentAgent: _CartesianPointViewRectangleAttachmentAgent {
        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj) {
            return this._getBarPointRectangleAttachInfo(_pointView);
        }
        private _RectangleAttachInfo _getBarPointRectangleAttachInfo(ICartesianPointView a) {
            _XYDirection xys = _AnnotationLib._getXYDirection(a._getCartesianSeriesView()._getCartesianGroupView(), null);
            var xDir = xys.xDir;
            var yDir = xys.yDir;
            var rect = _getRectangle(a);
            // A bar with no width or height still needs an area to attach to. For example, a
            // zero-height bar gets a height of 30 plus the symbol-spacing constant.
            if (rect.width <= (double) 0) {
                rect.width = 30 + _Constants.ANNOTATION_SYMBOL_SPACE;
            }
            if (rect.height <= (double) 0) {
                rect.height = 30 + _Constants.ANNOTATION_SYMBOL_SPACE;
            }
            _RectangleAttachInfo result = _AnnotationLib._getRotateRectangleFromRectAndDir(xDir, yDir, rect);
            // The xys variable is reused here. The group directions have already set the rotation
            // above, and the point-level directions only fill the AutoXDir and AutoYDir fields of
            // the result.
            xys = _AnnotationLib._PointAutoDirectionBuilder(a);
            result.AutoXDir = xys.xDir;
            result.AutoYDir = xys.yDir;
            return result;
        }
        public _BarPointViewRectangleAttachmentAgent(IBarXyCartesianPointView pointView): base(pointView) {
        }
    }
}
