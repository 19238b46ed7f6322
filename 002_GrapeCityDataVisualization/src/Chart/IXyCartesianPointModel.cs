/*
 * Cartesian point model with settable, nullable X and Y offsets.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //手动添加offset字段
    public interface IXyCartesianPointModel : ICartesianPointModel
    {
        double? xOffset { get; set; }//数据视图模型上层不需要，one way 单向
        double? yOffset { get; set; }
    }
}
