/*
 * Each node kind of an expression syntax tree gets its own visit method that returns TResult, and
 * _visit is a general entry point for any tree.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 语法树结点访问器。
    /// 使用访问者模式，实现通用的表达式语法树使用。 
    /// </summary>
    public interface ISyntaxTreeVisitor<TResult>
    {
        TResult _visitBinary(IBinaryExpressionSyntaxTree that);

        TResult _visitUnary(IUnaryExpressionSyntaxTree that);

        TResult _visitConditional(IConditionalExpressionSyntaxTree that);

        TResult _visitElementAccess(IElementAccessExpressionSyntaxTree that);

        TResult _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that);

        /// <summary>
        /// Handles parenthesized expression nodes.
        /// </summary>
        TResult _visitParents(IParenthesizedExpressionSyntaxTree that);
        
        TResult _visitLiteral(ILiteralExpressionSyntaxTree that);

        TResult _visitIdentifier(IIdentifierExpressionSyntaxTree that);

        /// <summary>
        /// Takes the same identifier node type as _visitIdentifier, so which meaning applies
        /// depends on the method the caller picks.
        /// </summary>
        TResult _visitAt(IIdentifierExpressionSyntaxTree that);

        TResult _visit(IExpressionSyntaxTree syntaxTree);
    }
}
