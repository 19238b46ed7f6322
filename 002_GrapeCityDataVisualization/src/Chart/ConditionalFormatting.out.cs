// Copies kept out of the build, moved unchanged from ConditionalFormatting.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Chart.Components;
using GrapeCity.DataVisualization.Chart.Components.Charts.Bars_Columns;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    #region _ConditionalFormattingRule
    /// <summary>
    /// Evaluates one rule's condition against a view, and when it holds, applies each of the rule's
    /// actions to a target view. Subclasses can change how the target view is found and how actions
    /// are built.
    /// </summary>
    public class _ConditionalFormattingRule<TView> : IConditionalFormattingRule, ICalculationEngineProxy
        where TView : class, IView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        private readonly List<IConfigPluginOption> _pluginOptions;

        /// <summary>
        /// Passed unchanged to every action this rule creates.
        /// </summary>
        private readonly PluginCollection _pluginCollction;

        /// <summary>
        /// Stays null when the rule has no condition or no actions, which makes _evaluate do
        /// nothing.
        /// </summary>
        private readonly ICalculationEngine _engine;

        /// <summary>
        /// Holds the view given to the latest _evaluate call, so identity values are read from that
        /// view.
        /// </summary>
        private TView _cur;

        /// <summary>
        /// Expressions built so far, keyed by identity string, so each string is parsed once while
        /// it builds to a non-null value.
        /// </summary>
        protected readonly _Map<string, IExpression> _cacheExpression;

        private IRuleOption _ruleOption;

        public _ConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            _option = option;
            _pluginOptions = pluginOptions;
            _pluginCollction = pluginCollction;
            _cacheExpression = new _Map<string, IExpression>();
            // Needs both a non-empty condition and at least one action; a rule lacking either
            // could never change anything, so no engine is built.
            if (option.condition != null && option.condition.Length > 0 && option.actions != null && option.actions.Count > 0)
            {
                // The rule passes itself as the proxy, so identity lookups made during evaluation
                // go to isIdentityExpression and getIdentityValue.
                _engine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("conditionalFormattingRuleCondition", this, pluginOptions, pluginCollction);
            }
            else
            {
                _engine = null;
            }
        }

        protected TView _current()
        {
            return _cur;
        }

        public void _applyActions()
        {
            var actions = _option.actions;
            if (actions == null || actions.Count == 0)
            {
                return;
            }
            // Null actions and actions whose target resolves to null are skipped, without stopping
            // the loop.
            foreach (var action in actions)
            {
                if (action != null)
                {
                    var target = _findActionTarget(action);
                    if (target != null)
                    {
                        // A new action object is built for each application, with no reuse between
                        // calls.
                        _createTargetElementAction(action, _pluginOptions, _pluginCollction)._apply(target);
                    }
                }
            }
        }

        /// <summary>
        /// By default every action targets the view being evaluated; subclasses may redirect it.
        /// </summary>
        protected virtual TView _findActionTarget(IRuleActionOption option)
        {
            return _current();
        }

        protected virtual ITargetElementAction<TView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return new _TargetElementAction<TView>(option, pluginOptions, pluginCollction);
        }

        protected virtual IExpression _createExpression(string identity)
        {
            var exp = _cacheExpression._get(identity);
            if (exp != null)
            {
                return exp;
            }
            exp = _RuleExpressionBuilder._defaultBuilder().build(identity);
            _cacheExpression._set(identity, exp);
            return exp;
        }

        /// <summary>
        /// Only IRuleExpression values can be evaluated; any other expression yields null.
        /// </summary>
        protected object _getExpressionValue(IExpression expression)
        {
            if (expression is IRuleExpression ruleExpression)
            {
                return ruleExpression._evaluate(_current());
            }
            return null;
        }

        public IRuleOption _option
        {
            get => _ruleOption; private set => _ruleOption = value;
        }

        public void _evaluate(IView context)
        {
            if (_engine != null)
            {
                // The cast throws InvalidCastException if the context is not a TView. It must come
                // before the engine call so identity values read the right view.
                _cur = (TView)context;
                var r = _engine.evaluate("evaluate", _option.condition);
                // A non-null result that is not a bool makes this cast throw; null counts as
                // false.
                if (r != null && (bool)r)
                {
                    _applyActions();
                }
            }
        }

        /// <summary>
        /// An identity counts as valid exactly when the expression builder returns non-null for it.
        /// </summary>
        public bool isIdentityExpression(string expression)
        {
            return (_createExpression(expression) != null);
        }

        public object getIdentityValue(string identity)
        {
            var exp = _createExpression(identity);
            if (exp != null)
            {
                return _getExpressionValue(exp);
            }
            return null;
        }

    }
}

namespace GrapeCity.DataVisualization.Chart
{

    #region _AlgorithmUtils
    /// <summary>
    /// Geometry helpers for 2D line segments, based on cross products.
    /// </summary>
    public class _AlgorithmUtils
    {
        public static bool _isCross(IPoint p, IPoint p2, IPoint q, IPoint q2)
        {
            return (_getCrossPoint(p, p2, q, q2) != null);
        }

        /// <summary>
        /// Intersects segment p–p2 with segment q–q2. For example, p=(0,0), p2=(2,2), q=(0,2),
        /// q2=(2,0) give sub=-8 and sub2=-4, so t=0.5 and s=0.5, which yields (1,1).
        /// </summary>
        public static IPoint _getCrossPoint(IPoint p, IPoint p2, IPoint q, IPoint q2)
        {
            var qp = _Sub(p2, p);
            var qp2 = _Sub(q2, q);

            // A zero cross product of the two directions means the segments are parallel or
            // collinear.
            var sub = _GetSub(qp, qp2);
            var sub2 = _GetSub(_Sub(q, p), qp);

            // For collinear segments, a shared endpoint or both of q's points lying on one side of
            // p–p2 in x and y both return null. Other collinear cases reach the sub check below,
            // which also returns null.
            if (sub == 0 && sub2 == 0)
            {
                if (p.equalsWith(q) || p.equalsWith(q2) || p2.equalsWith(q) || p2.equalsWith(q2))
                {
                    return null;
                }
                var isOutsideX = _AllSame(q.x - p.x < 0, q.x - p2.x < 0, q2.x - p.x < 0, q2.x - p2.x < 0);
                var isOutsideY = _AllSame(q.y - p.y < 0, q.y - p2.y < 0, q2.y - p.y < 0, q2.y - p2.y < 0);
                if (isOutsideX && isOutsideY)
                {
                    return null;
                }
            }
            if (sub == 0)
            {
                return null;
            }
            // s is the fraction along p–p2 and t the fraction along q–q2; both must lie in [0,1],
            // ends included, so touching endpoints count as crossing.
            var t = sub2 / sub;
            var s = _GetSub(_Sub(q, p), qp2) / sub;
            if (s <= 1 && s >= 0 && t <= 1 && t >= 0)
            {
                double x = p.x + s * qp.x;
                var y = p.y + s * qp.y;
                return DrawingFactory.buildPoint(x, y);
            }
            return null;
        }

        private static double _GetSub(IPoint a, IPoint b)
        {
            return a.x * b.y - a.y * b.x;
        }

        private static IPoint _Sub(IPoint a, IPoint b)
        {
            return DrawingFactory.buildPoint(a.x - b.x, a.y - b.y);
        }

        private static bool _AllSame(params bool[] a)
        {
            // Every value is compared against the first one. Callers always pass four values, so
            // index 0 exists.
            bool o = a[0];
            for (var i = 1; i < a.Length; i += 1)
            {
                if (a[i] != o)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
