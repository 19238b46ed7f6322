/*
 * Native color described by hue, saturation and lightness components.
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
