/*
 * Declares an object that reports its axis mode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithAxisMode
    {
        AxisMode _getAxisMode();
    }
}
