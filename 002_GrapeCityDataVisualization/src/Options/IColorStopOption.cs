/*
 * Pairs a color string with a nullable stop position.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IColorStopOption : IOption
    {
        string color { get; set; }
        double? stop { get; set; }
    }
}
