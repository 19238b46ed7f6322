/*
 * Legend item rule with a type, a priority and a per-point test.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 类别条件图例规则，替代原来的option中的filter方式获得类别图例的方式
    /// </summary>
    public interface ICustomLegendItemRule
    {
        string ruleType { get; }
        /// <summary>
        /// Priority is a double, so values between whole numbers are allowed.
        /// </summary>
        double rulePriority { get; }
        bool conformity(IPointView pointView);
    }
}
