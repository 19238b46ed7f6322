/*
 * Looks up image info for an image source string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageProvider
    {
        IImageInfo getImageInfo(string src);
    }
}
