/*
 * Native color that exposes its red, green and blue components as doubles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRgbaNativeColor:INativeColor
    {
        double _red { get; }

        double _green { get; }

        double _blue { get; }
    }
}
