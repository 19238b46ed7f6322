/*
 * Color legend item extended with a shape name and an optional size.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IStyleLegendItem : IColorLegendItem
    {
        string _shape { get; set; }

        double? _size { get; set; }
    }
}
