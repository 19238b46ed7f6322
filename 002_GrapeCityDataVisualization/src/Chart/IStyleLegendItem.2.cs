/*
 * Color legend item that also carries a shape name and a nullable size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStyleLegendItem : IColorLegendItem
    {
        string _shape { get; set; }
        double? _size { get; set; }
    }
}
