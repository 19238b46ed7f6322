/*
 * Base for agents that attach overlay items at a point rather than a rectangle. Subclasses supply
 * the point attach info. This class reports the pointAttachment kind, accepts every object in its
 * filter, and does nothing when an item is attached.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _PointAttachmentAgent : _AttachmentAgent
    {
        public abstract _PointAttachInfo pointAttachmentInfo(IQueryInterface obj);

        public override string _type()
        {
            return "pointAttachment";
        }

        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
        }

        protected IRectangle _getRectangle(ICartesianPointView pointView)
        {
            IRectangle rect = pointView._getBoundingRectangle();
            if (rect == null)
            {
                rect = _DrawingUtility._buildEmptyRectangle();
            }

            ISymbolCartesianPointView symbolPointView = pointView as ISymbolCartesianPointView;
            // Non-symbol views, and views that show their symbol, keep the full bounding
            // rectangle; a hidden symbol shrinks to a zero-size rectangle at its center.
            if (symbolPointView == null || symbolPointView.showSymbol())
            {
                return rect;
            }

            IPoint center = rect.center;
            rect = DrawingFactory.buildRectangle(center.x, center.y, (0), (0));
            return rect;
        }

        protected _PointAttachmentAgent()
        {
        }
    }
}
