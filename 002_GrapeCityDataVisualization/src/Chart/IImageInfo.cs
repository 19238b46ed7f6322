/*
 * Holds an image's source string along with an optional width and height.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IImageInfo
    {
        string src { get; }
        double? width { get; }
        double? height { get; }
    }
}
