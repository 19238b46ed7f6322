/*
 * Builds the background shape of one Cartesian point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianPointBackgroundLayoutPolicy
    {
        IGraphicsShape _layoutBackground(ICartesianPointView pointView);
    }
}
