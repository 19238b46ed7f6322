/*
 * Base for line attachment agents. It shares the annotation agent type, accepts every target, and
 * by default does nothing when an overlay item attaches.
 */
namespace GrapeCity.DataVisualization.Chart {
    ///<internalAPI>
	public abstract class _LineAttachmentAgent : AttachmentAgent{
		public override string _type() {
				return AnnotationLib._attachmentAgentType;
			}

		public abstract ILineAttachInfo lineAttachmentInfo(IQueryInterface obj);

		public override bool _filter(IQueryInterface obj) {
			return true;
		}

		public override void _onAttached(IOverlayItemView overlayItemView) {
		}
	}
}
