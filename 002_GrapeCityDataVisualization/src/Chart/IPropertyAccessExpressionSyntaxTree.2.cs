/*
 * Syntax tree node for property access, holding the target expression and the property name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //a.name
    public interface IPropertyAccessExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        string _name { get; }
    }
}
