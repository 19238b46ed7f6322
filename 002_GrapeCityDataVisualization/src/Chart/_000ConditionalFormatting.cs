/*
 * Evaluates conditional formatting rules against a view and supplies a helper for intersecting two
 * plane line segments. A rule hands itself to a calculation engine as the proxy that resolves
 * identities in its condition. Each `_evaluate` call first stores the view, then runs the
 * condition. The engine can call back into `isIdentityExpression` and `getIdentityValue`, which
 * build cached expressions and read them from that stored view. When the condition yields true,
 * every non-null action is applied to its target.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;
using JsonPropertyName = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ConditionalFormattingRule<TView> : IConditionalFormattingRule, ICalculationEngineProxy where TView : class, IView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        #region fields

        private readonly List<IConfigPluginOption> _pluginOptions;
        private readonly PluginCollection _pluginCollction;
        /// <summary>
        /// Null unless the option has both a non-empty condition and at least one action, in which
        /// case `_evaluate` does nothing.
        /// </summary>
        private readonly ICalculationEngine _calculationEngine;
        /// <summary>
        /// Set only by `_evaluate` and kept afterwards, so identity lookups read whichever view was
        /// evaluated last.
        /// </summary>
        private TView _view;
        /// <summary>
        /// Maps an identity string to the expression built for it, so repeated lookups during
        /// evaluation reuse one build.
        /// </summary>
        protected readonly _Map<string, IExpression> _cacheExpression;

        #endregion

        #region constructor

        public _ConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            this._option = option;
            this._cacheExpression = new _Map<string, IExpression>();
            this._pluginOptions = pluginOptions;
            this._pluginCollction = pluginCollction;
            // The engine receives this rule as its proxy, which is how identities in the condition
            // text are resolved.
            if (option.condition != null && option.condition.Length > 0 && option.actions != null && option.actions.Count > 0)
                this._calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine(null, this, pluginOptions, pluginCollction);
            else
                this._calculationEngine = null;
        }

        #endregion

        #region methods

        protected TView _current()
        {
            return this._view;
        }

        public void _applyActions()
        {
            var actions = this._option.actions;
            if (actions == null || actions.Count == 0)
                return;
            foreach (var option in actions)
            {
                if (option == null)
                    continue;
                // The target defaults to the current view, and subclasses can redirect it. A null
                // target skips that action silently.
                var target = this._findActionTarget(option);
                if (target != null)
                    this._createTargetElementAction(option, this._pluginOptions, this._pluginCollction)._apply(target);
            }
        }

        protected virtual TView _findActionTarget(IRuleActionOption option)
        {
            return this._current();
        }

        protected virtual ITargetElementAction<TView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return new _TargetElementAction<TView>(option, pluginOptions, pluginCollction);
        }

        protected virtual IExpression _createExpression(string identity)
        {
            // The check treats a null entry as a miss, so an identity the builder cannot resolve
            // is rebuilt on every call.
            var expression = this._cacheExpression._get(identity);
            if (expression != null)
                return expression;
            expression = _RuleExpressionBuilder._defaultBuilder().build(identity);
            this._cacheExpression._set(identity, expression);
            return expression;
        }

        protected object _getExpressionValue(IExpression expression)
        {
            // Only rule expressions are evaluated, against the stored view. Any other expression
            // yields null.
            if (expression is IRuleExpression)
                return (expression as IRuleExpression)._evaluate(this._current());
            return null;
        }

        #endregion

        public IRuleOption _option { get; private set; }

        public void _evaluate(IView context)
        {
            if (this._calculationEngine != null)
            {
                // The view must be stored before the condition runs, because the engine's
                // callbacks read it through `_current`.
                this._view = (TView)context;
                var result = this._calculationEngine.evaluate(null, this._option.condition);
                // The result is unboxed as a bool, and a null result counts as false.
                if (result != null && (bool)result)
                {
                    this._applyActions();
                }
            }
        }

        public bool isIdentityExpression(string expression)
        {
            return this._createExpression(expression) != null;
        }

        public object getIdentityValue(string identity)
        {
            var expression = this._createExpression(identity);
            if (expression != null)
                return this._getExpressionValue(expression);
            return null;
        }
    }

        #region constructor
        #endregion
        #region methods
        #endregion

    public class _AlgorithmUtils
    {
        /// <summary>
        /// True exactly when `_getCrossPoint` finds a point, so touching endpoints count as
        /// crossing.
        /// </summary>
        public static bool _isCross(IPoint p, IPoint p2, IPoint q, IPoint q2)
        {
            return _getCrossPoint(p, p2, q, q2) != null;
        }

        // 计算在平面上两个线段的交点
        /// <summary>
        /// 计算在平面上两个线段的交点
        /// </summary>
        /// <param name="p">线段1的ab</param>
        /// <param name="p2">线段1的cd</param>
        /// <param name="q">线段2的ab</param>
        /// <param name="q2">线段2的cd</param>
        public static IPoint _getCrossPoint(IPoint p, IPoint p2, IPoint q, IPoint q2)
        {
            // The segments are modeled as p + a·r and q + b·s, with a and b in [0, 1].
            IPoint r = _minus(p2, p); // p2 - p
            IPoint s = _minus(q2, q); // q2 - q

            double denominator = _cross(r, s);

            // u is (q−p)×r. Together with a zero denominator it signals that the segments lie on
            // the same line.
            double u = _cross(_minus(q, p), r);

            // parallelity
            if (denominator == 0 && u == 0)
            {
                // 先判断p和q是否连接
                // 或是p和q2是否连接
                // 或是p2和q是否连接
                // 或是p2和q2是否连接
                if (p.equalsWith(q) == true || p.equalsWith(q2) == true || p2.equalsWith(q) == true || p2.equalsWith(q2) == true)
                {
                    return null;
                }
                // 先判断线段1的两点是否在线段2的同一侧
                bool[] booleanArray1 = new bool[] { q.x - p.x < 0, q.x - p2.x < 0, q2.x - p.x < 0, q2.x - p2.x < 0 };
                // `_all` only asks whether all four signs agree, so all-false passes too.
                if (_all(booleanArray1))
                {
                    bool[] booleanArray2 = new bool[] { q.y - p.y < 0, q.y - p2.y < 0, q2.y - p.y < 0, q2.y - p2.y < 0 };
                    if (_all(booleanArray2))
                        return null;
                }
            }
            // areCollinear
            if (denominator == 0) //比如说平行
            {
                // Any zero denominator ends here, so parallel and collinear segments, overlapping
                // or not, never report a crossing.
                return null;
            }

            // t is (q−p)×s. Dividing by r×s gives the position along segment 1, while u divided by
            // r×s gives the position along segment 2.
            double t = _cross(_minus(q, p), s);

            var firRatio = u / denominator;
            var secRatio = t / denominator;

            // The bounds are inclusive. For example, p=(0,0), p2=(2,2), q=(0,2), q2=(2,0) give
            // r×s=−8 and u=t=−4. Both ratios are then 0.5, yielding (1,1).
            if (firRatio >= 0 && firRatio <= 1 && secRatio >= 0 && secRatio <= 1)
            {
                // The point is placed along segment 1 using secRatio, which is t divided by the
                // denominator.
                var x = p.x + secRatio * r.x;
                var y = p.y + secRatio * r.y;
                return DrawingFactory.buildPoint(x, y);
            }
            return null;

        }

        /// <summary>
        /// This is the z component of the 2D cross product. It is zero when the vectors are
        /// parallel.
        /// </summary>
        private static double _cross(IPoint a, IPoint b)
        {
            return a.x * b.y - a.y * b.x;
        }

        private static IPoint _minus(IPoint a, IPoint b)
        {
            return DrawingFactory.buildPoint(a.x - b.x, a.y - b.y);
        }

        static bool _all(params bool[] a)
        {
            // The method returns true when every value equals the first one, whichever it is. An
            // empty array would throw at this index.
            var defalutValue = a[0];
            for (int i = 1; i < a.Length; i++)
            {
                if (a[i] != defalutValue)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
