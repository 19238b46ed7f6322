/*
 * Expression made of a single identifier, exposed as a string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierExpression : IExpression
    {
        string _identifier { get; }
    }
}
