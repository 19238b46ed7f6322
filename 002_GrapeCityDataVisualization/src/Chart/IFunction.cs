/*
 * Function with a type name, a nullable y for x, and an expression.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFunction
    {
        string type();
        double? y(double? x);
        Expression expression();
    }
}
