/*
 * Declares an object that reports whether its x and y axes are swapped.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSwapAxes
    {
        bool _getSwapAxes();
    }
}
