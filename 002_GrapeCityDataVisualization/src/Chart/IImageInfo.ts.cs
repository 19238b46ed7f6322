/*
 * Image source string with width and height that may be null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    // 图片信息
    public interface IImageInfo
    {
        string src { get; }

        double? width { get; }

        double? height { get; }
    }
}
