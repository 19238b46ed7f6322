/*
 * Stack cluster of bars that also reports its rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStackBarCluster : IStackClusterView
    {
        IRectangle _rectangle();
    }
}
