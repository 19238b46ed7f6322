/*
 * Base for agents that attach overlay items to a rectangle. Subclasses supply the rectangle attach
 * info. The default filter accepts every object, attaching does nothing, and the kind is
 * rectAttachment unless a subclass overrides it.
 */
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _RectAttachmentAgent : _AttachmentAgent
    {
        public abstract _RectangleAttachInfo rectAttachmentInfo(IQueryInterface obj);

        public override string _type()
        {
            return "rectAttachment";
        }

        public override bool _filter(IQueryInterface obj)
        {
            return true;
        }

        public override void _onAttached(IOverlayItemView overlayItemView)
        {
        }

        protected _RectAttachmentAgent()
        {
        }
    }
}
