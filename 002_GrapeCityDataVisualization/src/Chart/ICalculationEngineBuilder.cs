/*
 * Declares a builder that makes a calculation engine from a type string and a proxy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICalculationEngineBuilder : IQueryInterface
    {
        ICalculationEngine buildCalculationEngine(string type, ICalculationEngineProxy proxy);
    }
}
