using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Obsolete]
    public interface IExpressionSyntaxTree
    {
        SyntaxTreeKind _kind { get; }
    }

    [Obsolete]
    public interface IBinaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _leftOperand { get; }
        IExpressionSyntaxTree _rightOperand { get; }
    }

    [Obsolete]
    public interface IConditionalExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _condition { get; }
        IExpressionSyntaxTree _trueExpression { get; }
        IExpressionSyntaxTree _falseExpression { get; }
    }

    [Obsolete]
    public interface IElementAccessExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        IExpressionSyntaxTree _argumentExpression { get; }
    }

    [Obsolete]
    public interface IParenthesizedExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
    }

    [Obsolete]
    public interface IIdentifierExpressionSyntaxTree : IExpressionSyntaxTree
    {
        string _name { get; }
    }

    [Obsolete]
    public interface ILiteralExpressionSyntaxTree : IExpressionSyntaxTree
    {
        object _value { get; }
    }

    [Obsolete]
    public interface IPropertyAccessExpressionSyntaxTree: IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        string _name { get; }
    }

    [Obsolete]
    public interface IUnaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _operand { get; }
    }

    [Obsolete]
    public interface ISyntaxTreeVisitor<R>
    {
        R _visitBinary(IBinaryExpressionSyntaxTree that);
        R _visitUnary(IUnaryExpressionSyntaxTree that);
        R _visitConditional(IConditionalExpressionSyntaxTree that);
        R _visitElementAccess(IElementAccessExpressionSyntaxTree that);
        R _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that);
        R _visitParents(IParenthesizedExpressionSyntaxTree that);
        R _visitLiteral(ILiteralExpressionSyntaxTree that);
        R _visitIdentifier(IIdentifierExpressionSyntaxTree that);
        R _visitAt(IIdentifierExpressionSyntaxTree that);
    }

    public class _PointPathExpressionEvaluationVisitor : ISyntaxTreeVisitor<object>
    {
        private IPointPathExpressionAdapter _item;

        public _PointPathExpressionEvaluationVisitor(IPointPathExpressionAdapter adapter)
        {
            this._item = adapter;
        }

        public object _visitBinary(IBinaryExpressionSyntaxTree that)
        {
            var left = this._visit(that._leftOperand);
            var right = this._visit(that._rightOperand);

            switch (that._kind)
            {
                case SyntaxTreeKind.Add: return _AnyTypeExtension._add(left, right);
                case SyntaxTreeKind.Subtract: return _AnyTypeExtension._subtract(left, right);
                case SyntaxTreeKind.Multiply: return _AnyTypeExtension._multiply(left, right);
                case SyntaxTreeKind.Divide: return _AnyTypeExtension._divide(left, right);
                case SyntaxTreeKind.Modulo: return _AnyTypeExtension._modulo(left, right);
                case SyntaxTreeKind.Conditional: return null;
                case SyntaxTreeKind.GreaterThan: return _AnyTypeExtension._greaterThan(left, right);
                case SyntaxTreeKind.GreaterThanOrEqual: return _AnyTypeExtension._greaterThanOrEqual(left, right);
                case SyntaxTreeKind.LessThan: return _AnyTypeExtension._lessThan(left, right);
                case SyntaxTreeKind.LessThanOrEqual: return _AnyTypeExtension._lessThanOrEqual(left, right);
                case SyntaxTreeKind.Equal: return _AnyTypeExtension._equal(left, right);
                case SyntaxTreeKind.NotEqual: return _AnyTypeExtension._notEqual(left, right);
                case SyntaxTreeKind.AndAlso: return _AnyTypeExtension._and(left, right);
                case SyntaxTreeKind.OrElse: return _AnyTypeExtension._or(left, right);
                default: return null;
            }
        }
        
        public object _visitUnary(IUnaryExpressionSyntaxTree that)
        {
            var operand = this._visit(that._operand);

            switch (that._kind)
            {
                case SyntaxTreeKind.Negate: return _AnyTypeExtension._negative(operand);
                case SyntaxTreeKind.UnaryPlus: return _AnyTypeExtension._positive(operand);
                case SyntaxTreeKind.Not: return _AnyTypeExtension._not(operand);
                case SyntaxTreeKind.IsTrue: return operand != null && (bool)operand;
                default: return null;
            }
        }

        public object _visitConditional(IConditionalExpressionSyntaxTree that)
        {
            var condition = this._visit(that._condition);
            var thenExpression = this._visit(that._trueExpression);
            var elseExpression = this._visit(that._falseExpression);
            return condition != null && (bool)condition ? thenExpression : elseExpression;
        }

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
                return (expression as IPointPathExpressionAdapter)._getPointPathPropertyValue(argumentExpression.toString());
            }
            else
            {
                return _Utility._getPropertyValue(expression, argumentExpression.toString());
            }
        }

        public object _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that)
        {
            var expression = this._visit(that._expression);
            if (expression is IPointPathExpressionAdapter)
            {
                return (expression as IPointPathExpressionAdapter)._getPointPathPropertyValue(that._name);
            }
            else 
            {
                return _Utility._getPropertyValue(expression, that._name);
            }
        }

        public object _visitParents(IParenthesizedExpressionSyntaxTree that)
        {
            return this._visit(that._expression);
        }

        public object _visitLiteral(ILiteralExpressionSyntaxTree that)
        {
            switch (that._kind)
            {
                case SyntaxTreeKind.FalseLiteral: return (bool)false;
                case SyntaxTreeKind.TrueLiteral: return (bool)true;
                case SyntaxTreeKind.NumberLiteral:
                case SyntaxTreeKind.StringLiteral: return that._value;
                case SyntaxTreeKind.NullLiteral: return null;
                default: return null;
            }
        }

        public object _visitIdentifier(IIdentifierExpressionSyntaxTree that)
        {
            return that._name;
        }

        public object _visitAt(IIdentifierExpressionSyntaxTree that)
        {
            return this._item;
        }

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

    public class _AtExpressionSyntaxTree : _ExpressionSyntaxTree, IIdentifierExpressionSyntaxTree
    {
        public string _name { get; private set; }

        public _AtExpressionSyntaxTree() : base(SyntaxTreeKind.At)
        {
            this._name = "";
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitAt(this);
        }
    }

    public class _BinaryExpressionSyntaxTree : _ExpressionSyntaxTree, IBinaryExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _leftOperand { get; private set; }
        public IExpressionSyntaxTree _rightOperand { get; private set; }

        public _BinaryExpressionSyntaxTree(SyntaxTreeKind kind, IExpressionSyntaxTree left, IExpressionSyntaxTree right) : base(kind)
        {
            this._leftOperand = left;
            this._rightOperand = right;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitBinary(this);
        }
    }

    public class _ConditionalExpressionSyntaxTree : _ExpressionSyntaxTree, IConditionalExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _condition { get; private set; }
        public IExpressionSyntaxTree _trueExpression { get; private set; }
        public IExpressionSyntaxTree _falseExpression { get; private set; }

        public _ConditionalExpressionSyntaxTree(IExpressionSyntaxTree condition, IExpressionSyntaxTree trueExpression, IExpressionSyntaxTree falseExpression) : base(SyntaxTreeKind.Conditional)
        {
            this._condition = condition;
            if (trueExpression != null)
            {
                this._trueExpression = trueExpression;
            }
            if (falseExpression != null)
            {
                this._falseExpression = falseExpression;
            }
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitConditional(this);
        }
    }

    public class _ElementAccessExpressionSyntaxTree : _ExpressionSyntaxTree, IElementAccessExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _expression { get; set; }
        public IExpressionSyntaxTree _argumentExpression { get; set; }

        public _ElementAccessExpressionSyntaxTree(IExpressionSyntaxTree expression, IExpressionSyntaxTree argumentExpression) : base(SyntaxTreeKind.ElementAccess)
        {
            this._expression = expression;
            this._argumentExpression = argumentExpression;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitElementAccess(this);
        }
    }

    public abstract class _ExpressionSyntaxTree : IExpressionSyntaxTree
    {
        public abstract R _accept<R>(ISyntaxTreeVisitor<R> visitor);

        public SyntaxTreeKind _kind { get; private set; }

        public _ExpressionSyntaxTree(SyntaxTreeKind kind)
        {
            this._kind = kind;
        }
    }

    public class _ExpressionSyntaxTreeFactory
    {

        public static IConditionalExpressionSyntaxTree _condition(IExpressionSyntaxTree condition, IExpressionSyntaxTree trueExpr, IExpressionSyntaxTree falseExpr)
        {
            return new _ConditionalExpressionSyntaxTree(condition, trueExpr, falseExpr);
        }

        public static IUnaryExpressionSyntaxTree _isTrue(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(SyntaxTreeKind.IsTrue, expr);
        }

        public static IBinaryExpressionSyntaxTree _andAlso(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.AndAlso, left, right);
        }

        public static IBinaryExpressionSyntaxTree _orElse(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.OrElse, left, right);
        }

        public static IBinaryExpressionSyntaxTree _equal(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Equal, left, right);
        }

        public static IBinaryExpressionSyntaxTree _notEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.NotEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _greaterThan(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.GreaterThan, left, right);
        }

        public static IBinaryExpressionSyntaxTree _greaterThanOrEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.GreaterThanOrEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _lessThan(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.LessThan, left, right);
        }

        public static IBinaryExpressionSyntaxTree _lessThanOrEqual(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.LessThanOrEqual, left, right);
        }

        public static IBinaryExpressionSyntaxTree _add(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Add, left, right);
        }

        public static IBinaryExpressionSyntaxTree _subtract(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Subtract, left, right);
        }

        public static IBinaryExpressionSyntaxTree _multiply(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Multiply, left, right);
        }

        public static IBinaryExpressionSyntaxTree _divide(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Divide, left, right);
        }

        public static IBinaryExpressionSyntaxTree _modulo(IExpressionSyntaxTree left, IExpressionSyntaxTree right)
        {
            return new _BinaryExpressionSyntaxTree(SyntaxTreeKind.Modulo, left, right);
        }

        public static IUnaryExpressionSyntaxTree _negate(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(SyntaxTreeKind.Negate, expr);
        }

        public static IUnaryExpressionSyntaxTree _unaryPlus(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(SyntaxTreeKind.UnaryPlus, expr);
        }

        public static IUnaryExpressionSyntaxTree _not(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(SyntaxTreeKind.Not, expr);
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

        public static ILiteralExpressionSyntaxTree _literal(object value)
        {
            if (value == null)
            {
                return new _LiteralExpressionSyntaxTree(SyntaxTreeKind.NullLiteral, value);
            }
            else if (Functions.TypeOf(value) == "string")
            {
                return new _LiteralExpressionSyntaxTree(SyntaxTreeKind.StringLiteral, value);
            }
            else if (Functions.TypeOf(value) == "number")
            {
                return new _LiteralExpressionSyntaxTree(SyntaxTreeKind.NumberLiteral, value);
            }
            else if ((bool)value == false)
            {
                return new _LiteralExpressionSyntaxTree(SyntaxTreeKind.FalseLiteral, value);
            }
            else if ((bool)value == true)
            {
                return new _LiteralExpressionSyntaxTree(SyntaxTreeKind.TrueLiteral, value);
            }
            else
            {
                throw new AssertError(ErrorCode.не_получена_литерал_выражения_синтаксического_дерева, value);
            }
        }

        public static IIdentifierExpressionSyntaxTree _at()
        {
            return new _AtExpressionSyntaxTree();
        }

        public static IIdentifierExpressionSyntaxTree _ident(string name)
        {
            return new _IdentifierExpressionSyntaxTree(name);
        }
    }

    public class _IdentifierExpressionSyntaxTree : _ExpressionSyntaxTree, IIdentifierExpressionSyntaxTree
    {
        public string _name { get; private set; }

        public _IdentifierExpressionSyntaxTree(string name) : base(SyntaxTreeKind.Identifier)
        {
            this._name = name;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitIdentifier(this);
        }
    }

    public class _LiteralExpressionSyntaxTree : _ExpressionSyntaxTree, ILiteralExpressionSyntaxTree
    {
        public object _value { get; set; }

        public _LiteralExpressionSyntaxTree(SyntaxTreeKind kind, object value) : base(kind)
        {
            this._value = value;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitLiteral(this);
        }
    }

    public class _ParenthesizedExpressionSyntaxTree : _ExpressionSyntaxTree, IParenthesizedExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _expression { get; private set; }

        public _ParenthesizedExpressionSyntaxTree(IExpressionSyntaxTree expression) : base(SyntaxTreeKind.Parenthesized)
        {
            this._expression = expression;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitParents(this);
        }
    }

    public class _PropertyAccessExpressionSyntaxTree : _ExpressionSyntaxTree, IPropertyAccessExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _expression { get; private set; }
        public string _name { get; private set; }

        public _PropertyAccessExpressionSyntaxTree(IExpressionSyntaxTree expression, string name) : base(SyntaxTreeKind.PropertyAccess)
        {
            this._expression = expression;
            this._name = name;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitPropertyAccess(this);
        }
    }

    public class _UnaryExpressionSyntaxTree : _ExpressionSyntaxTree, IUnaryExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _operand { get; private set; }

        public _UnaryExpressionSyntaxTree(SyntaxTreeKind kind, IExpressionSyntaxTree operant) : base(kind)
        {
            this._operand = operant;
        }

        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitUnary(this);
        }
    }
    
}
