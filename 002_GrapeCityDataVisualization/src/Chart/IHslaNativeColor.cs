/*
 * A native color that exposes its hue, saturation and lightness as doubles.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHslaNativeColor : INativeColor
    {
        double _hue { get; }

        double _saturation { get; }

        double _lightness { get; }
    }
}
