/*
 * Converts a view model to an overlay interface only when the model's queryInterface reports the
 * matching name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _OverlayViewModelUtility
    /// </summary>
    public class _OverlayViewModelUtility
    {
        public static IOverlayModel _toOverlayModel(IViewModel model)
        {
            // A model that answers the query but does not implement IOverlayModel still gives null
            // from the as-cast below.
            if (model.queryInterface(QueryInterfaceNames._Overlay) == null)
            {
                return null;
            }

            return model as IOverlayModel;
        }

        public static IOverlayView _toOverlayView(IViewModel model)
        {

            // Same check, using the overlay view name.
            if (model.queryInterface(QueryInterfaceNames._OverlayView) == null)
            {
                return null;
            }

            return model as IOverlayView;
        }

        public static IOverlayItemModel _toOverlayItemModel(IViewModel model)
        {
            // Same check, using the overlay item name.
            if (model.queryInterface(QueryInterfaceNames._OverlayItem) == null)
            {
                return null;
            }

            return model as IOverlayItemModel;
        }
    }
}
