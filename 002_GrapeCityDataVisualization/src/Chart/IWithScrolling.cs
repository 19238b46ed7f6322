/*
 * Reports the current horizontal and vertical scroll offsets.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithScrolling
    {
        double _getScrollX();
        double _getScrollY();
    }
}
