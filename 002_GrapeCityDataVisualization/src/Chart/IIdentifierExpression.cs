/*
 * An expression that names one identifier, plus a builder that creates such an expression from a
 * string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierExpression : IExpression
    {
        string _identifier { get; }
    }

    public interface IIdentifierExpressionBuilder
    {
        IIdentifierExpression build(string expression);
    }
}
