/*
 * Evaluates point path expression syntax trees against one adapter, and builds such trees. The
 * visitor walks a tree through _visit, which hands each node back via _accept to the matching
 * visit method. Operands are evaluated first and then combined through _AnyTypeExtension, and the
 * '@' node yields the adapter given to the constructor. Property and element access ask that
 * adapter for the value when the target is one, and otherwise use _Utility._getPropertyValue. The
 * factory's static methods only wrap their arguments in the concrete node classes, and _literal
 * picks the literal kind from the value's runtime type.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _value holds the raw literal only for the Number and String kinds; the visitor ignores it
    /// for True, False and Null.
    /// </summary>
    [Obsolete]
    public interface ILiteralExpressionSyntaxTree : IExpressionSyntaxTree
    {
        object _value { get; }
    }

    /// <summary>
    /// A null result from any visit stands both for a missing value and for an unsupported node
    /// kind, so callers cannot tell the two apart.
    /// </summary>
    public class _PointPathExpressionEvaluationVisitor : ISyntaxTreeVisitor<object>
    {
        /// <summary>
        /// Set only in the constructor and returned for every '@' node, so one adapter is the root
        /// of every path in a tree.
        /// </summary>
        private IPointPathExpressionAdapter _item;

        public _PointPathExpressionEvaluationVisitor(IPointPathExpressionAdapter adapter)
        {
            this._item = adapter;
        }

        /// <summary>
        /// Both operands are evaluated before the kind is checked, so AndAlso and OrElse do not
        /// short-circuit: the right side is always visited, even when the left side already decides
        /// the result. Conditional and unknown kinds give null.
        /// </summary>
        public object _visitBinary(IBinaryExpressionSyntaxTree that)
        {
            var left = this._visit(that._leftOperand);
            var right = this._visit(that._rightOperand);

            switch (that._kind)
            {
                // What each operator does with null or mixed-type operands is left entirely to
                // _AnyTypeExtension.
                case _SyntaxTreeKind.Add: return _AnyTypeExtension._add(left, right);
                case _SyntaxTreeKind.Subtract: return _AnyTypeExtension._subtract(left, right);
                case _SyntaxTreeKind.Multiply: return _AnyTypeExtension._multiply(left, right);
                case _SyntaxTreeKind.Divide: return _AnyTypeExtension._divide(left, right);
                case _SyntaxTreeKind.Modulo: return _AnyTypeExtension._modulo(left, right);
                case _SyntaxTreeKind.Conditional: return null;
                case _SyntaxTreeKind.GreaterThan: return _AnyTypeExtension._greaterThan(left, right);
                case _SyntaxTreeKind.GreaterThanOrEqual: return _AnyTypeExtension._greaterThanOrEqual(left, right);
                case _SyntaxTreeKind.LessThan: return _AnyTypeExtension._lessThan(left, right);
                case _SyntaxTreeKind.LessThanOrEqual: return _AnyTypeExtension._lessThanOrEqual(left, right);
                case _SyntaxTreeKind.Equal: return _AnyTypeExtension._equal(left, right);
                case _SyntaxTreeKind.NotEqual: return _AnyTypeExtension._notEqual(left, right);
                case _SyntaxTreeKind.AndAlso: return _AnyTypeExtension._and(left, right);
                case _SyntaxTreeKind.OrElse: return _AnyTypeExtension._or(left, right);
                default: return null;
            }
        }
        
        public object _visitUnary(IUnaryExpressionSyntaxTree that)
        {
            var operand = this._visit(that._operand);

            switch (that._kind)
            {
                case _SyntaxTreeKind.Negate: return _AnyTypeExtension._negative(operand);
                case _SyntaxTreeKind.UnaryPlus: return _AnyTypeExtension._positive(operand);
                case _SyntaxTreeKind.Not: return _AnyTypeExtension._not(operand);
                // IsTrue gives false for a null operand and otherwise unboxes it as bool, so a
                // non-null operand that is not a bool throws InvalidCastException.
                case _SyntaxTreeKind.IsTrue: return operand != null && (bool)operand;
                default: return null;
            }
        }

        /// <summary>
        /// All three parts are evaluated before one is chosen, so the branch not taken still runs.
        /// A null condition selects the false branch, and a non-bool condition throws on the cast.
        /// </summary>
        public object _visitConditional(IConditionalExpressionSyntaxTree that)
        {
            var condition = this._visit(that._condition);
            var thenExpression = this._visit(that._trueExpression);
            var elseExpression = this._visit(that._falseExpression);
            return condition != null && (bool)condition ? thenExpression : elseExpression;
        }

        /// <summary>
        /// A null target or a null index gives null without any lookup.
        /// </summary>
        public object _visitElementAccess(IElementAccessExpressionSyntaxTree that)
        {
            var expression = this._visit(that._expression);
            var argumentExpression = this._visit(that._argumentExpression);
            if (expression == null || argumentExpression == null)
            {
                return null;
            }
            else if (expression is IPointPathExpressionAdapter)
            {
                // The evaluated index is turned into a name with toString and read like a
                // property.
                return (expression as IPointPathExpressionAdapter)._getPointPathPropertyValue(argumentExpression.toString());
            }
            else
            {
                // Targets that are not adapters go through the general property reader with the
                // same name.
                return _Utility._getPropertyValue(expression, argumentExpression.toString());
            }
        }

        /// <summary>
        /// Unlike element access, a null target is not checked here and is passed on to
        /// _Utility._getPropertyValue as it is.
        /// </summary>
        public object _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that)
        {
            var expression = this._visit(that._expression);
            if (expression is IPointPathExpressionAdapter)
            {
                // The name comes straight from the node, not from evaluating an identifier; for
                // _propertyAccess(_at(), "value"), _visitAt yields the adapter and this line calls
                // _getPointPathPropertyValue("value").
                return (expression as IPointPathExpressionAdapter)._getPointPathPropertyValue(that._name);
            }
            else 
            {
                return _Utility._getPropertyValue(expression, that._name);
            }
        }

        /// <summary>
        /// Parentheses only group, so the inner value passes through unchanged.
        /// </summary>
        public object _visitParents(IParenthesizedExpressionSyntaxTree that)
        {
            return this._visit(that._expression);
        }

        /// <summary>
        /// Booleans come from the kind, not from _value, so a True node gives true whatever _value
        /// holds.
        /// </summary>
        public object _visitLiteral(ILiteralExpressionSyntaxTree that)
        {
            switch (that._kind)
            {
                case _SyntaxTreeKind.False: return (bool)false;
                case _SyntaxTreeKind.True: return (bool)true;
                case _SyntaxTreeKind.Number:
                case _SyntaxTreeKind.String: return that._value;
                case _SyntaxTreeKind.Null: return null;
                default: return null;
            }
        }

        /// <summary>
        /// An identifier evaluates to its own name string, not to a looked-up value.
        /// </summary>
        public object _visitIdentifier(IIdentifierExpressionSyntaxTree that)
        {
            return that._name;
        }

        /// <summary>
        /// The argument node is not read; every '@' gives the same adapter.
        /// </summary>
        public object _visitAt(IIdentifierExpressionSyntaxTree that)
        {
            return this._item;
        }

        /// <summary>
        /// A null node evaluates to null. Dispatch casts to _ExpressionSyntaxTree, so a node that
        /// implements the interface without deriving from that class throws InvalidCastException.
        /// </summary>
        public object _visit(IExpressionSyntaxTree syntaxTree)
        {
            if (syntaxTree == null)
            {
                return null;
            }
            else
            {
                return ((_ExpressionSyntaxTree)syntaxTree)._accept(this);
            }
        }
    }

    /// <summary>
    /// Each method only constructs a node of the matching kind; no operand is checked or evaluated
    /// here, so a null child stays null and later evaluates to null.
    /// </summary>
    public class _ExpressionSyntaxTreeFactory
    {

        public static IConditionalExpressionSyntaxTree _condition(IExpressionSyntaxTree condition, IExpressionSyntaxTree trueExpr, IExpressionSyntaxTree falseExpr)
        {
            return new _ConditionalExpressionSyntaxTree(condition, trueExpr, falseExpr);
        }

        public static IUnaryExpressionSyntaxTree _isTrue(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.IsTrue, expr);
        }

        public static IBinaryExpressionSyntaxTree _andAlso(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.AndAlso, left, right);
        }

        public static IBinaryExpressionSyntaxTree _orElse(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.OrElse, left, right);
        }

        public static IBinaryExpressionSyntaxTree _equal(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Equal, left, right);
        }

        public static IBinaryExpressionSyntaxTree _notEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.NotEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _greaterThan(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.GreaterThan, left, right);
        }

        public static IBinaryExpressionSyntaxTree _greaterThanOrEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.GreaterThanOrEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _lessThan(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.LessThan, left, right);
        }

        public static IBinaryExpressionSyntaxTree _lessThanOrEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.LessThanOrEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _add(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Add, left, right);
        }

        public static IBinaryExpressionSyntaxTree _subtract(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Subtract, left, right);
        }

        public static IBinaryExpressionSyntaxTree _multiply(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Multiply, left, right);
        }

        public static IBinaryExpressionSyntaxTree _divide(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Divide, left, right);
        }

        public static IBinaryExpressionSyntaxTree _modulo(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(_SyntaxTreeKind.Modulo, left, right);
        }

        public static IUnaryExpressionSyntaxTree _negate(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.Negate, expr);
        }

        public static IUnaryExpressionSyntaxTree _unaryPlus(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.UnaryPlus, expr);
        }

        public static IUnaryExpressionSyntaxTree _not(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.Not, expr);
        }

        public static IElementAccessExpressionSyntaxTree _elementAccess(IExpressionSyntaxTree expr, IExpressionSyntaxTree argExpr)
        {
            return new _ElementAccessExpressionSyntaxTree(expr, argExpr);
        }

        public static IPropertyAccessExpressionSyntaxTree _propertyAccess(IExpressionSyntaxTree expr, string propertyName)
        {
            return new _PropertyAccessExpressionSyntaxTree(expr, propertyName);
        }

        public static IParenthesizedExpressionSyntaxTree _parens(IExpressionSyntaxTree expr)
        {
            return new _ParenthesizedExpressionSyntaxTree(expr);
        }

        /// <summary>
        /// Tests run in order: null, then the Functions.TypeOf names "string" and "number", then
        /// bool. Any value reaching the last two tests is unboxed as bool, and in every branch the
        /// original object is stored as _value.
        /// </summary>
        public static ILiteralExpressionSyntaxTree _literal(object value)
        {
            if (value == null)
            {
                return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.Null, value);
            }
            else if (Functions.TypeOf(value) == "string")
            {
                return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.String, value);
            }
            else if (Functions.TypeOf(value) == "number")
            {
                return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.Number, value);
            }
            else if ((bool)value == false)
            {
                return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.False, value);
            }
            else if ((bool)value == true)
            {
                return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.True, value);
            }
            else
            {
                throw new AssertError(ErrorCode.не_получена_литерал_выражения_синтаксического_дерева, value);
            }
        }

        /// <summary>
        /// The visitor answers this node with its adapter, which makes it the starting point of
        /// property and element paths.
        /// </summary>
        public static IIdentifierExpressionSyntaxTree _at()
        {
            return new _AtExpressionSyntaxTree();
        }

        /// <summary>
        /// The name is stored as given, and the visitor returns it unchanged.
        /// </summary>
        public static IIdentifierExpressionSyntaxTree _ident(string name)
        {
            return new _IdentifierExpressionSyntaxTree(name);
        }
    }
    
}
