/*
 * Axis view that exposes its axis data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //只要AxisView实现的有AxisDataModel抽象化出来，无论是否能选中都挂载本对象
    //只有AxisDataModel
    public interface IWithAxisDataModel : IAxisView
    {
        IAxisDataModel _getAxisDataModel();
    }
}
