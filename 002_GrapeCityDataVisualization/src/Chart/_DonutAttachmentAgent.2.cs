/*
 * Base for donut attachment agents. It registers under the shared annotation agent type, accepts
 * every target, and does nothing on attach unless a subclass overrides that.
 */
namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public abstract class _DonutAttachmentAgent : AttachmentAgent {
		public override string _type() {
			return AnnotationLib._attachmentAgentType;
		}
		public abstract DonutAttachInfo donutAttachmentInfo(IQueryInterface obj);

		public override bool _filter(IQueryInterface obj) {
			return true;
		}

		public override void _onAttached(IOverlayItemView overlayItemView) {
		}
	}
}
