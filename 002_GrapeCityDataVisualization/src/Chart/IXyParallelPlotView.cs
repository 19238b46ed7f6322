/*
 * Declares a parallel plot view that can swap its axes and finds the axis view for a given
 * category value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IXyParallelPlotView : IParallelPlotView, IPlotView, IWithSwapAxes
    {
        /// <summary>
        /// 根据N维View中纬度坐标获取坐标范围View
        /// </summary>
        ILineParallelAxisView _getAxisView(IParallelCategoryValueModel categoryValue);
    }
}
