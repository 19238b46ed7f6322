/*
 * Syntax tree node tagged with its _SyntaxTreeKind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IExpressionSyntaxTree
    {
        _SyntaxTreeKind _kind { get; }
    }
}
