// Copies kept out of the build, moved unchanged from SOLDENIX.DataVisualization.Chart.2.cs: the built copies stand in other files.
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using op = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Evaluates a point path expression tree by walking it recursively. Each visit method
    /// evaluates its child nodes through _visit and combines the results with _AnyTypeExtension
    /// operators. Property and element access read values either through the adapter or from plain
    /// objects.
    /// </summary>
    public class _PointPathExpressionEvaluationVisitor : ISyntaxTreeVisitor<dynamic>
    {
        /// <summary>
        /// Value returned for the @ node, kept for the visitor's lifetime.
        /// </summary>
        private IPointPathExpressionAdapter m_adapter;
        public _PointPathExpressionEvaluationVisitor(IPointPathExpressionAdapter adapter)
        {
            m_adapter = adapter;
        }
        /// <summary>
        /// Both operands are evaluated, left first and then right, before the operator is applied.
        /// AndAlso and OrElse therefore also receive two computed values. A Conditional kind, or
        /// any kind not listed, yields null.
        /// </summary>
        public dynamic _visitBinary(IBinaryExpressionSyntaxTree that)
        {
            var left = _visit(that._leftOperand);
            var kind = that._kind;
            var right = _visit(that._rightOperand);
            switch (kind)
            {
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
                default:
                    return null;
            }
        }
        /// <summary>
        /// The operand is evaluated before the kind is checked, and an unlisted kind yields null.
        /// </summary>
        public dynamic _visitUnary(IUnaryExpressionSyntaxTree that)
        {
            var operand = _visit(that._operand);
            var kind = that._kind;
            switch (kind)
            {
                case _SyntaxTreeKind.Negative: return _AnyTypeExtension._negative(operand);
                case _SyntaxTreeKind.Positive: return _AnyTypeExtension._positive(operand);
                case _SyntaxTreeKind.Not: return _AnyTypeExtension._not(operand);
                // IsTrue relies on dynamic conversion to bool, so at run time the operand must be
                // a bool or a type that defines operator true.
                case _SyntaxTreeKind.IsTrue: return operand ? true : false;
                default:
                    return null;
            }
        }
        /// <summary>
        /// All three subtrees are evaluated before the condition picks one result, so both branches
        /// run every time. The condition must convert to bool at run time.
        /// </summary>
        public dynamic _visitConditional(IConditionalExpressionSyntaxTree that)
        {
            var condition = _visit(that._condition); var trueExp = _visit(that._trueExpression); var falseExp = _visit(that._falseExpression);
            return condition ? trueExp : falseExp;
        }
        /// <summary>
        /// A null target or a null argument gives null. Otherwise the argument is turned into text
        /// with Extensions.toString and used as a property name, so a numeric index is looked up
        /// through its text form.
        /// </summary>
        public dynamic _visitElementAccess(IElementAccessExpressionSyntaxTree that)
        {
            var obj = _visit(that._expression); var argExp = _visit(that._argumentExpression);
            if (obj == null || argExp == null)
            {
                return null;
            }
            // Adapters resolve names through _getPointPathPropertyValue; any other object goes
            // through _Utility._getPropertyValue.
            if (obj is IPointPathExpressionAdapter)
            {
                return (obj as IPointPathExpressionAdapter)._getPointPathPropertyValue(Extensions.toString(argExp));
            }
            return _Utility._getPropertyValue(obj, Extensions.toString(argExp));
        }
        /// <summary>
        /// Uses the same adapter-or-object dispatch as element access, but the property name comes
        /// from the node itself rather than from an evaluated argument.
        /// </summary>
        public dynamic _visitPropertyAccess(IPropertyAccessExpressionSyntaxTree that)
        {
            var obj = _visit(that._expression); var accessor = that._name;
            if (obj is IPointPathExpressionAdapter)
            {
                return (obj as IPointPathExpressionAdapter)._getPointPathPropertyValue(accessor);
            }
            return _Utility._getPropertyValue((object)obj, accessor);
        }
        public dynamic _visitParents(IParenthesizedExpressionSyntaxTree that)
        {
            return _visit(that._expression);
        }
        /// <summary>
        /// Number and String literals return the stored value unchanged. True and False return
        /// constant bools without reading the stored value. Any other kind gives null.
        /// </summary>
        public dynamic _visitLiteral(ILiteralExpressionSyntaxTree that)
        {
            var kind = that._kind;
            switch (kind)
            {
                case _SyntaxTreeKind.True: return true;
                case _SyntaxTreeKind.False: return false;
                case _SyntaxTreeKind.Number: return that._value;
                case _SyntaxTreeKind.Null: return null;
                case _SyntaxTreeKind.String: return that._value;
                default: return null;
            }
        }
        /// <summary>
        /// An identifier evaluates to its own name as a string, not to a looked-up value, so an
        /// identifier named width yields "width".
        /// </summary>
        public dynamic _visitIdentifier(IIdentifierExpressionSyntaxTree that)
        {
            return that._name;
        }
        /// <summary>
        /// The @ node evaluates to the adapter passed to the constructor. Property or element
        /// access applied to it then resolves through _getPointPathPropertyValue.
        /// </summary>
        public dynamic _visitAt(IIdentifierExpressionSyntaxTree that)
        {
            return m_adapter;
        }
        /// <summary>
        /// A null tree yields null. A non-null tree is cast to _ExpressionSyntaxTree and dispatched
        /// back into this visitor through _accept, so every node must derive from that class; any
        /// other implementation of the interface throws InvalidCastException on the cast.
        /// </summary>
        public dynamic _visit(IExpressionSyntaxTree syntaxTree)
        {
            if (syntaxTree == null) return null;
            return ((_ExpressionSyntaxTree)syntaxTree)._accept(this);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Static helpers that each wrap their inputs in the node class matching the named operation,
    /// tagged with the corresponding _SyntaxTreeKind where the node takes one.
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
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.Negative, expr);
        }
        public static IUnaryExpressionSyntaxTree _unaryPlus(IExpressionSyntaxTree expr)
        {
            return new _UnaryExpressionSyntaxTree(_SyntaxTreeKind.Positive, expr);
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
        /// Chooses the literal kind from the runtime value. Null is checked first, then the TypeOf
        /// results "number" and "string", then a cast to bool selects True or False. Values must
        /// therefore be null, a number, a string or a bool, since anything else fails the bool
        /// cast.
        /// </summary>
        public static ILiteralExpressionSyntaxTree _literal(object value)
        {
            if (value == null) return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.Null, value);
            if (Functions.TypeOf(value) == ("number")) return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.Number, value);
            if (Functions.TypeOf(value) == ("string")) return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.String, value);
            if ((bool)value) return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.True, value);
            if (!(bool)value) return new _LiteralExpressionSyntaxTree(_SyntaxTreeKind.False, value);
            throw new AssertError(ErrorCode._never_reach_here, value);
        }
        /// <summary>
        /// Builds the node that the evaluation visitor turns into its adapter. _ident, by contrast,
        /// builds a node that evaluates to its own name.
        /// </summary>
        public static IIdentifierExpressionSyntaxTree _at()
        {
            return new _AtExpressionSyntaxTree();
        }
        public static IIdentifierExpressionSyntaxTree _ident(string name)
        {
            return new _IdentifierExpressionSyntaxTree(name);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Wraps the bounding rectangle of another bounded box. The constructor stores rect.clone(),
    /// and every read hands out m_rect.clone() rather than the stored reference.
    /// </summary>
    public class _BoxBounded : IBoxBounded, IQueryInterface
    {
        private readonly IRectangle m_rect;
        /// <summary>
        /// Returns null for a null box or for a box whose bounding rectangle is null. Otherwise it
        /// returns a new wrapper around that rectangle.
        /// </summary>
        public static IBoxBounded _pack(IBoxBounded box)
        {
            if (box != null)
            {
                var rect = box._getBoundingRectangle();
                if (rect != null)
                {
                    return new _BoxBounded(rect);
                }
            }
            return null;
        }
        /// <summary>
        /// The constructor is protected, so outside subclasses _pack is the way to build one. rect
        /// must be non-null because clone() is called on it, which _pack checks beforehand.
        /// </summary>
        protected _BoxBounded(IRectangle rect)
        {
            m_rect = rect.clone();
        }
        public IRectangle _getBoundingRectangle()
        {
            return m_rect.clone();
        }
        public IQueryInterface queryInterface(string name)
        {
            // Answers only to "_boundingBox"; any other name gets null.
            if ((name) == ("_boundingBox")) return this;
            return null;
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A plugin-backed collection of overlay detail key policy builders, shared as one lazily
    /// created instance.
    /// </summary>
    public class _BuildInOverlayDetailKeyPolicyBuilderCollection : _BuildInObjectCollection<IOverlayDetailKeyPolicyBuilder>
    {
        private static _BuildInOverlayDetailKeyPolicyBuilderCollection s_singleton;
        /// <summary>
        /// Plugin type name passed to the base collection when the shared instance is created.
        /// </summary>
        public const string _pluginType = "Compatible";
        /// <summary>
        /// Synchronized on a static method locks on the type, so concurrent first calls still
        /// create a single instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static _BuildInOverlayDetailKeyPolicyBuilderCollection _buildInOverlayDetailKeys()
        {
            if (s_singleton == null) s_singleton = new _BuildInOverlayDetailKeyPolicyBuilderCollection(new List<IOverlayDetailKeyPolicyBuilder>(), _pluginType);
            return s_singleton;
        }
        public _BuildInOverlayDetailKeyPolicyBuilderCollection(List<IOverlayDetailKeyPolicyBuilder> extractors, string pluginType) : base(extractors, pluginType) { }
        /// <summary>
        /// A plugin that is not an IOverlayDetailKeyPolicyBuilder converts to null.
        /// </summary>
        protected override IOverlayDetailKeyPolicyBuilder _convert(IPlugin plugin)
        {
            if (plugin is IOverlayDetailKeyPolicyBuilder) return (IOverlayDetailKeyPolicyBuilder)plugin;
            return null;
        }
        /// <summary>
        /// Walks the builders returned by _objects in their given order and returns the first
        /// non-null policy. When none yields a policy, including when there are no builders, the
        /// default builder's policy is returned instead.
        /// </summary>
        public IOverlayDetailKeyPolicy _overlayDetailKey(List<op.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null)
        {
            foreach (var item in _objects(pluginOptions, pluginCollection))
            {
                var overlayDetailKey = item.item._buildOverlayDetailKeyPolicy();
                if (overlayDetailKey != null) return overlayDetailKey;
            }
            return _DefaultOverlayDetailKeyPolicyBuilder._overlayDetailKeyPolicyBuilder._buildOverlayDetailKeyPolicy();
        }
    }
}
