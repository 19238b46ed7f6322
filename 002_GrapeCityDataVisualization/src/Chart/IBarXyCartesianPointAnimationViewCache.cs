/*
 * Declares a cache for animating an xy bar point, giving its point view and rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarXyCartesianPointAnimationViewCache : ICartesianPointAnimationViewCache
    {
        IBarXyCartesianPointView _getBarXyCartesianPointView();

        IRectangle _getRectangle();
    }
}
