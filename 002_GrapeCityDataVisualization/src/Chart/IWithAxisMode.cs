/*
 * Exposes the axis mode value of an object.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    //得到范型的AxisMode值标志
    public interface IWithAxisMode
    {
        AxisMode _getAxisMode();
    }
}
