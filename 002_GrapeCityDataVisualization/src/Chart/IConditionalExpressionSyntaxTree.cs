/*
 * Syntax tree node for a conditional expression, with condition and two branches.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IConditionalExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// The condition picks between the true and false expressions, each a full syntax tree.
        /// </summary>
        IExpressionSyntaxTree _condition { get; }
        IExpressionSyntaxTree _trueExpression { get; }
        IExpressionSyntaxTree _falseExpression { get; }
    }
}
