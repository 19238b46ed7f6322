/*
 * Builds image info for a source string using an async resource pool.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageInfoBuilder
    {
        IImageInfo buildImageInfo(string src, IAsyncResourcePool asyncResiurcePool);
    }
}
