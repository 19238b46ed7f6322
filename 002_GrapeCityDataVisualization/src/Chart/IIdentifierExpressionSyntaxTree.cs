/*
 * A syntax tree node that carries only the identifier's name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierExpressionSyntaxTree : IExpressionSyntaxTree
    {
        string _name { get; }
    }
}
