/*
 * Declares an engine that evaluates a named expression string to an object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 计算引擎可以对指标进行各类计算
    /// </summary>
    public interface ICalculationEngine
    {
        object evaluate(string name, string expression);
    }
}
