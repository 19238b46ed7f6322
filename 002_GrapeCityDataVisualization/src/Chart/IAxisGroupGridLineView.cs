/*
 * Declares a grid line view that yields its line as a _RotatedLine.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisGroupGridLineView : IView
    {
        _RotatedLine _getRotateLine();
    }
}
