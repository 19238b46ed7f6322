/*
 * Overlay group view that can hand back its Cartesian group view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianOverlayGroupView: IView, IQueryInterface
    {
        ICartesianGroupView _getCartesianGroupView();
    }
}
