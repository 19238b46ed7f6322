/*
 * Expression that is evaluated against a given view and returns an untyped object.
 */
using System.Dynamic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRuleExpression : IExpression
    {
        object _evaluate(IView current);
    }
}
