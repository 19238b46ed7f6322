/*
 * Value point model that names the value definition it draws from.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 对应dv字段中的yField
    /// </summary>
    public interface ICartesianValuePointDataModel : ICartesianPointDataModel
    {
        string valueDefinition { get; }
    }
}
