/*
 * Returns the image info for a given source string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageProvider
    {
        IImageInfo getImageInfo(string src);
    }
}
