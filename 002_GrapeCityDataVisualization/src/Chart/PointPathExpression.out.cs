// Copies kept out of the build, moved unchanged from PointPathExpression.cs: the built copies stand in other files.
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Root of every expression tree node; _kind identifies the node without a type test.
    /// </summary>
    [Obsolete]
    public interface IExpressionSyntaxTree
    {
        SyntaxTreeKind _kind { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Node with two operands; only _kind carries which operator it is.
    /// </summary>
    [Obsolete]
    public interface IBinaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _leftOperand { get; }
        IExpressionSyntaxTree _rightOperand { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Node with a condition and two branches; either branch may be null.
    /// </summary>
    [Obsolete]
    public interface IConditionalExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _condition { get; }
        IExpressionSyntaxTree _trueExpression { get; }
        IExpressionSyntaxTree _falseExpression { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    [Obsolete]
    public interface IElementAccessExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        IExpressionSyntaxTree _argumentExpression { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    [Obsolete]
    public interface IParenthesizedExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    [Obsolete]
    public interface IIdentifierExpressionSyntaxTree : IExpressionSyntaxTree
    {
        string _name { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    [Obsolete]
    public interface IPropertyAccessExpressionSyntaxTree: IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _expression { get; }
        string _name { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    [Obsolete]
    public interface IUnaryExpressionSyntaxTree : IExpressionSyntaxTree
    {
        IExpressionSyntaxTree _operand { get; }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Visitor over the node shapes. Each concrete node's _accept calls exactly one of these
    /// methods, so a visitor receives the node already typed. _visitAt takes the identifier
    /// interface because _AtExpressionSyntaxTree implements it.
    /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Node of kind At with an empty name. It dispatches to _visitAt rather than _visitIdentifier,
    /// so visitors can tell it apart from ordinary identifiers.
    /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// The kind comes from the caller, so one class serves every binary kind.
    /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _ConditionalExpressionSyntaxTree : _ExpressionSyntaxTree, IConditionalExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _condition { get; private set; }
        public IExpressionSyntaxTree _trueExpression { get; private set; }
        public IExpressionSyntaxTree _falseExpression { get; private set; }

        /// <summary>
        /// Null branches leave the properties at their null default; the condition is stored as
        /// given.
        /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Both properties have public setters, so this node can be rewired after construction, unlike
    /// the private-set nodes here.
    /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Stores the kind once at construction and requires each subclass to route _accept to its own
    /// visitor method.
    /// </summary>
    public abstract class _ExpressionSyntaxTree : IExpressionSyntaxTree
    {
        public abstract R _accept<R>(ISyntaxTreeVisitor<R> visitor);

        public SyntaxTreeKind _kind { get; private set; }

        public _ExpressionSyntaxTree(SyntaxTreeKind kind)
        {
            this._kind = kind;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// _value is untyped and settable; the kind passed in tells which kind of literal it holds.
    /// </summary>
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
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _ParenthesizedExpressionSyntaxTree : _ExpressionSyntaxTree, IParenthesizedExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _expression { get; private set; }

        public _ParenthesizedExpressionSyntaxTree(IExpressionSyntaxTree expression) : base(SyntaxTreeKind.Parenthesized)
        {
            this._expression = expression;
        }

        /// <summary>
        /// Parenthesized nodes dispatch to _visitParents.
        /// </summary>
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitParents(this);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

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
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _UnaryExpressionSyntaxTree : _ExpressionSyntaxTree, IUnaryExpressionSyntaxTree
    {
        public IExpressionSyntaxTree _operand { get; private set; }

        /// <summary>
        /// As with binary nodes, the kind comes from the caller, so one class serves each unary
        /// kind.
        /// </summary>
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
