/*
 * Casts a view model to an overlay model, overlay view or overlay item model, but only when the
 * model returns non-null for the matching interface name. Otherwise it returns null. Because the
 * cast uses as, it also yields null when the type does not implement the interface.
 */
namespace GrapeCity.DataVisualization.Chart {
	///<internalAPI>
	public class _OverlayViewModelUtility {
		public static IOverlayModel _toOverlayModel(IViewModel model) {
			if (model.queryInterface("_overlayModel") == null) {
				return null;
			}
			return model as IOverlayModel;
		}
		public static IOverlayView _toOverlayView(IViewModel model) {
			if (model.queryInterface("_overlayView") == null) {
				return null;
			}
			return model as IOverlayView;
		}
		public static IOverlayItemModel _toOverlayItemModel(IViewModel model) {
			if (model.queryInterface("_overlayItemModel") == null) {
				return null;
			}
			return model as IOverlayItemModel;
		}
	}
}
