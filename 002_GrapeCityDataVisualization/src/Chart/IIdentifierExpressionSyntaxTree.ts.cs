/*
 * Syntax tree node for an identifier, exposing the identifier's name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierExpressionSyntaxTree : IExpressionSyntaxTree
    {
        string _name { get; }
    }
}
