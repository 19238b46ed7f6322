/*
 * Expression evaluated against a view, returning an untyped object.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRuleExpression :IExpression
    {
        object _evaluate(IView current);

    }
}
