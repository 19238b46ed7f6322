/*
 * Syntax tree node for accessing a named property on an inner expression.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPropertyAccessExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        string _name { get; }
    }
}
