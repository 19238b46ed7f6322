/*
 * Builds rotated attach rectangles for symbol point views. The point's rectangle is collapsed to
 * its center when the symbol is hidden and given a fixed size when it has no area. It is then
 * turned into corners along the group's x and y directions, with the point's auto directions
 * added. Only positions whose placement is not 0 pass the filter.
 */
using GrapeCity.DataVisualization.TypeScript;



namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianSymbolPointViewRectangleAttachmentAgent : _CartesianPointViewRectangleAttachmentAgent
    {
        protected override IRectangle _getRectangle(ICartesianPointView pointView)
        {
            IRectangle rect = base._getRectangle(pointView);
            if (pointView is ISymbolCartesianPointView)
            {
                // A hidden symbol becomes a zero-size rectangle at its center, which the size
                // check in _buildRectangleAttachInfo then enlarges.
                if (!(pointView as ISymbolCartesianPointView).showSymbol())
                {
                    IPoint center = rect.center;
                    rect = DrawingFactory.buildRectangle(center.x, center.y, (0), (0));
                }
            }

            return rect;
        }

        public override _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj)
        {
            return this._buildRectangleAttachInfo(this._pointView);
        }

        _RectangleAttachInfo _buildRectangleAttachInfo(ICartesianPointView pointView)
        {
            _XYDirection xyDir = AnnotationLib._getXYDirection(pointView._getCartesianSeriesView()._getCartesianGroupView());
            IVector2d xAxisDir = xyDir.xDir;
            IVector2d yAxisDir = xyDir.yDir;
            IRectangle rect = this._getRectangle(pointView);
            // A width or height of zero or less becomes 90 before rotation, so the collapsed 0 by
            // 0 case turns into 90 by 90.
            if (rect.width <= (0))
            {
                rect.width = (90);
            }

            if (rect.height <= (0))
            {
                rect.height = (90);
            }

            _RectangleAttachInfo ret = AnnotationLib._getRotateRectangleFromRectAndDir(xAxisDir, yAxisDir, rect);
            // xyDir is reused here: the axis directions already shaped the corners, and the
            // point's own auto directions now fill AutoXDir and AutoYDir.
            xyDir = AnnotationLib._PointAutoDirectionBuilder(pointView);
            ret.AutoXDir = xyDir.xDir;
            ret.AutoYDir = xyDir.yDir;
            return ret;
        }

        bool _defaultFilter(IAnnotationPosition pos)
        {
            if (pos != null)
            {
                return (int)pos.placement == (0);
            }

            return (0) != 0;
        }

        public override bool _filter(IQueryInterface obj)
        {
            IAnnotationPosition position = _queryInterface(obj, "position") as IAnnotationPosition;
            // Inverts the default filter, so a null position or any placement other than 0 is
            // accepted, and placement 0 is rejected.
            return ((this._defaultFilter(position)) ? 1 : 0) == (0);
        }

        public _CartesianSymbolPointViewRectangleAttachmentAgent(ISymbolCartesianPointView pointView) : base(pointView)
        {
        }
    }
}
