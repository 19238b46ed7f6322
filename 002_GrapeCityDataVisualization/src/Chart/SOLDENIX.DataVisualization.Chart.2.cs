/*
 * Defines the node classes of an expression syntax tree. Each node passes its _SyntaxTreeKind to
 * the abstract base, stores its child nodes or its name or value, and implements _accept by
 * calling the one visitor method that matches its class. This gives double dispatch: a caller runs
 * node._accept(visitor), and the node hands itself back to the typed visitor method, which returns
 * R. Children are assigned in constructors, and only the element-access and literal nodes expose
 * public setters.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using op = GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Node for the "@" token, exposed through the identifier interface so that code reading
    /// identifier names can read this node's _name too.
    /// </summary>
    public class _AtExpressionSyntaxTree : _ExpressionSyntaxTree, IIdentifierExpressionSyntaxTree
    {
        private string __name;
        public string _name
        {
            get
            {
                return __name;
            }
            private set
            {
                __name = value;
            }
        }
        /// <summary>
        /// Takes no arguments, so every instance has kind At and the fixed name "@".
        /// </summary>
        public _AtExpressionSyntaxTree()
            : base(_SyntaxTreeKind.At)
        {
            _name = "@";
        }
        /// <summary>
        /// Dispatches to _visitAt rather than _visitIdentifier, so a visitor can still tell this
        /// node apart from ordinary identifiers even though both share the identifier interface.
        /// </summary>
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitAt(this);
        }
    }
    /// <summary>
    /// One class serves every two-operand operator; the operator is known only from the _kind given
    /// by the caller, not from the class.
    /// </summary>
    public class _BinaryExpressionSyntaxTree : _ExpressionSyntaxTree, IBinaryExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __leftOperand;
        private IExpressionSyntaxTree __rightOperand;
        public IExpressionSyntaxTree _leftOperand
        {
            get
            {
                return __leftOperand;
            }
            private set
            {
                __leftOperand = value;
            }
        }
        public IExpressionSyntaxTree _rightOperand
        {
            get
            {
                return __rightOperand;
            }
            private set
            {
                __rightOperand = value;
            }
        }
        /// <summary>
        /// Operands are stored as given with no checks, and their left and right order is kept,
        /// which matters for kinds whose result depends on operand order.
        /// </summary>
        public _BinaryExpressionSyntaxTree(_SyntaxTreeKind kind, IExpressionSyntaxTree left, IExpressionSyntaxTree right)
            : base(kind)
        {
            _leftOperand = left;
            _rightOperand = right;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitBinary(this);
        }
    }
    /// <summary>
    /// Ternary node with three subexpressions, always created with kind Conditional.
    /// </summary>
    public class _ConditionalExpressionSyntaxTree : _ExpressionSyntaxTree, IConditionalExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __condition;
        private IExpressionSyntaxTree __trueExpression;
        private IExpressionSyntaxTree __falseExpression;
        public IExpressionSyntaxTree _condition
        {
            get
            {
                return __condition;
            }
            private set
            {
                __condition = value;
            }
        }
        public IExpressionSyntaxTree _trueExpression
        {
            get
            {
                return __trueExpression;
            }
            private set
            {
                __trueExpression = value;
            }
        }
        public IExpressionSyntaxTree _falseExpression
        {
            get
            {
                return __falseExpression;
            }
            private set
            {
                __falseExpression = value;
            }
        }
        /// <summary>
        /// The condition, the branch taken when it is true and the branch taken when it is false
        /// are stored in the order given; nothing is evaluated here.
        /// </summary>
        public _ConditionalExpressionSyntaxTree(IExpressionSyntaxTree condition, IExpressionSyntaxTree trueExpression, IExpressionSyntaxTree falseExpression)
            : base(_SyntaxTreeKind.Conditional)
        {
            _condition = condition;
            _trueExpression = trueExpression;
            _falseExpression = falseExpression;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitConditional(this);
        }
    }
    /// <summary>
    /// Indexing node in which _expression is the value being indexed and _argumentExpression is the
    /// index.
    /// </summary>
    public class _ElementAccessExpressionSyntaxTree : _ExpressionSyntaxTree, IElementAccessExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __expression;
        private IExpressionSyntaxTree __argumentExpression;
        public IExpressionSyntaxTree _expression
        {
            get
            {
                return __expression;
            }
            // Unlike most nodes here, this setter is public, so the target can be replaced after
            // construction.
            set
            {
                __expression = value;
            }
        }
        public IExpressionSyntaxTree _argumentExpression
        {
            get
            {
                return __argumentExpression;
            }
            // Also public, so the index expression can be swapped after the node is built.
            set
            {
                __argumentExpression = value;
            }
        }
        public _ElementAccessExpressionSyntaxTree(IExpressionSyntaxTree expression, IExpressionSyntaxTree argumentExpression)
            : base(_SyntaxTreeKind.ElementAccess)
        {
            _expression = expression;
            _argumentExpression = argumentExpression;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitElementAccess(this);
        }
    }
    /// <summary>
    /// Common base that holds the node kind; visitors can branch on _kind without testing the
    /// concrete class.
    /// </summary>
    public abstract class _ExpressionSyntaxTree : IExpressionSyntaxTree
    {
        /// <summary>
        /// Each subclass implements this by returning the result of exactly one ISyntaxTreeVisitor
        /// method.
        /// </summary>
        public abstract R _accept<R>(ISyntaxTreeVisitor<R> visitor);
        private _SyntaxTreeKind _BackingField_kind;
        public _SyntaxTreeKind _kind
        {
            get
            {
                return _BackingField_kind;
            }
            // The private setter means the kind is fixed once the constructor has run.
            private set
            {
                _BackingField_kind = value;
            }
        }
        public _ExpressionSyntaxTree(_SyntaxTreeKind kind)
        {
            _kind = kind;
        }
    }
    /// <summary>
    /// Plain named reference; the name text comes from the caller, and its kind is always
    /// Identifier.
    /// </summary>
    public class _IdentifierExpressionSyntaxTree : _ExpressionSyntaxTree, IIdentifierExpressionSyntaxTree
    {
        private string __name;
        public string _name
        {
            get
            {
                return __name;
            }
            private set
            {
                __name = value;
            }
        }
        public _IdentifierExpressionSyntaxTree(string name)
            : base(_SyntaxTreeKind.Identifier)
        {
            _name = name;
        }
        /// <summary>
        /// Dispatches to _visitIdentifier, which is separate from the _visitAt method used by the
        /// "@" node.
        /// </summary>
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitIdentifier(this);
        }
    }
    /// <summary>
    /// Constant node; the caller passes the kind, so a single class covers every literal category,
    /// and the payload is dynamic so any value type fits.
    /// </summary>
    public class _LiteralExpressionSyntaxTree : _ExpressionSyntaxTree, ILiteralExpressionSyntaxTree
    {
        private dynamic __value;
        public dynamic _value
        {
            get
            {
                return __value;
            }
            // Public setter, so the stored constant can be replaced after construction.
            set
            {
                __value = value;
            }
        }
        public _LiteralExpressionSyntaxTree(_SyntaxTreeKind kind, dynamic value)
            : base(kind)
        {
            _value = value;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitLiteral(this);
        }
    }
    /// <summary>
    /// Keeps grouping parentheses as a node of kind Parens that wraps one inner expression, so the
    /// grouping stays in the tree instead of being dropped.
    /// </summary>
    public class _ParenthesizedExpressionSyntaxTree : _ExpressionSyntaxTree, IParenthesizedExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __expression;
        public IExpressionSyntaxTree _expression
        {
            get
            {
                return __expression;
            }
            private set
            {
                __expression = value;
            }
        }
        public _ParenthesizedExpressionSyntaxTree(IExpressionSyntaxTree expression)
            : base(_SyntaxTreeKind.Parens)
        {
            _expression = expression;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            // Dispatches to _visitParents, the visitor method for this kind.
            return visitor._visitParents(this);
        }
    }
    /// <summary>
    /// Member access node: _expression is the object being accessed and _name is the member name,
    /// stored as a string rather than as a child node.
    /// </summary>
    public class _PropertyAccessExpressionSyntaxTree : _ExpressionSyntaxTree, IPropertyAccessExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __expression;
        private string __name;
        public IExpressionSyntaxTree _expression
        {
            get
            {
                return __expression;
            }
            private set
            {
                __expression = value;
            }
        }
        public string _name
        {
            get
            {
                return __name;
            }
            private set
            {
                __name = value;
            }
        }
        /// <summary>
        /// Both parts are set only here, because their setters are private.
        /// </summary>
        public _PropertyAccessExpressionSyntaxTree(IExpressionSyntaxTree expression, string name)
            : base(_SyntaxTreeKind.PropertyAccess)
        {
            _expression = expression;
            _name = name;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitPropertyAccess(this);
        }
    }
    /// <summary>
    /// One-operand node; as with binary nodes, the operator is known only from the kind the caller
    /// supplies.
    /// </summary>
    public class _UnaryExpressionSyntaxTree : _ExpressionSyntaxTree, IUnaryExpressionSyntaxTree
    {
        private IExpressionSyntaxTree __operand;
        public IExpressionSyntaxTree _operand
        {
            get
            {
                return __operand;
            }
            private set
            {
                __operand = value;
            }
        }
        /// <summary>
        /// The operand passed in is stored as _operand with no checks.
        /// </summary>
        public _UnaryExpressionSyntaxTree(_SyntaxTreeKind kind, IExpressionSyntaxTree operant)
            : base(kind)
        {
            _operand = operant;
        }
        public override R _accept<R>(ISyntaxTreeVisitor<R> visitor)
        {
            return visitor._visitUnary(this);
        }
    }
}
namespace GrapeCity.DataVisualization.Chart
{
}
