/*
 * Reports whether the X and Y axes are swapped.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //仅描述坐标轴交换特点
    public interface IWithSwapAxes
    {
        bool _getSwapAxes();
    }
}
