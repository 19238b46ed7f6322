/*
 * Declares a tick view exposing its tick value and its line as a _RotatedLine.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisTickView : IView
    {
        double _tick { get; }

        _RotatedLine _rotateLine { get; }
    }
}
