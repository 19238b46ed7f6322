/*
 * Overlay item view that can hand back its Cartesian group view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianOverlayItemView : IOverlayItemView
    {
        ICartesianGroupView _getCartesianGroupView();
    }
}
