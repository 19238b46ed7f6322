/*
 * Declares a proxy that tests expressions for identity form and returns identity values.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICalculationEngineProxy
    {
        bool isIdentityExpression(string expression);

        object getIdentityValue(string identity);
    }
}
