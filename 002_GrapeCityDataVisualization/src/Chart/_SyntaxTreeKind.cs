/*
 * Names the node kinds of an expression syntax tree: binary and unary operators, the conditional,
 * literals, member and element access, parentheses and identifiers.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public enum _SyntaxTreeKind
    {
        Add,
        Subtract,
        Multiply,
        Divide,
        Modulo,
        Conditional,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Equal,
        NotEqual,
        AndAlso,
        OrElse,
        Negate,
        UnaryPlus,
        Not,
        True,
        False,
        Null,
        Number,
        String,
        At,
        ElementAccess,
        PropertyAccess,
        Parens,
        Identifier,
        /// <summary>
        /// IsTrue and IsFalse take the explicit values 83 and 84 instead of following Identifier's
        /// implicit 26.
        /// </summary>
        IsTrue = 83,
        IsFalse = 84
    }
}
