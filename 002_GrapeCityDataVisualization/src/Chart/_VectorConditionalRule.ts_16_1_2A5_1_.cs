/*
 * Evaluates a condition string against one point view at a time. The constructor splits the
 * condition on "&&" into parts and gets a calculation engine for "CS", passing itself as the proxy
 * the engine uses to resolve identities. evaluate stores the point as the current view, then
 * checks the parts in order. A part that resolves directly to a value through a cached path
 * binding passes. Otherwise the engine evaluates it, and a null or false result fails the whole
 * condition.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _VectorConditionalRule : ICalculationEngineProxy
    {
        private readonly ICalculationEngine _calculationEngine;

        readonly List<string> _value;

        readonly _Map<string, IExpression> _rootExpressionCache;

        readonly _Map<string, IBinding<object>> _rootBindingCache;

        IPointView currentView;

        public _VectorConditionalRule(string condition, PluginCollection pluginCollection = null)
        {
            List<Options.IConfigPluginOption> buildInPlugins = new List<Options.IConfigPluginOption>();
            
            this._value = this._valueExpressionSplite(condition);

            this._rootBindingCache = new _Map<string, IBinding<object>>();

            this._rootExpressionCache = new _Map<string, IExpression>();

            // An empty built-in options list is passed, and a null engine makes evaluate return
            // false for every point.
            this._calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("CS", this, buildInPlugins, pluginCollection);
        }

        protected IPointView _current()
        {
            return this.currentView;
        }

        protected IBinding<object> _createBinding(string path)
        {
            return new _AnyValueBinding(path);
        }

        /// <summary>
        /// Bindings are cached per path string, so repeated evaluations of the same part reuse one
        /// binding.
        /// </summary>
        protected IBinding<object> _getBinding(string path)
        {
            IBinding<object> rootBinding = this._rootBindingCache._get(path);
            if (rootBinding != null)
            {
                return rootBinding;
            }
            rootBinding = _createBinding((string)path);
            this._rootBindingCache._set(path, rootBinding);
            return rootBinding;
        }

        protected IExpression _createExpression(string identity)
        {
            IExpression rootExpression = this._rootExpressionCache._get(identity);
            if (rootExpression != null)
            {
                return rootExpression;
            }
            rootExpression = new _Expression(identity);
            this._rootExpressionCache._set(identity, rootExpression);
            return rootExpression;
        }

        protected object _getExpressionValue(IExpression expression)
        {
            string expstr = expression._expression;
            return this._getIdentityValue(expstr);
        }

        public Boolean evaluate(IPointView context)
        {
            if (this._calculationEngine == null)
            {
                return false;
            }

            // A condition not wrapped in parentheses splits to null, so it never matches.
            if (this._value == null)
            {
                return false;
            }

            bool result = true;

            this.currentView = context;

            // An empty condition gives no parts, so the loop doesn't run and the result stays
            // true.
            foreach (var item in this._value)
            {
                if (result == false)
                {
                    break;
                }
                // A non-null identity value counts as passing without being tested for truth.
                if (getIdentityValue(item) == null)
                {
                    object value = this._calculationEngine.evaluate("value", item);
                    if (value == null || (bool)value == false)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The trimmed condition must start with "(" and end with ")", or null is returned. It is
        /// wrapped in one more pair of parentheses and split on "&amp;&amp;", and non-blank pieces
        /// are kept untrimmed. For example, "(a&gt;1) &amp;&amp; (b&lt;2)" yields "((a&gt;1) " and
        /// " (b&lt;2))".
        /// </summary>
        private List<string> _valueExpressionSplite(string a)
        {
            List<string> s = new List<string>();

            if (a.Length == 0)
            {
                return s;
            }

            string newSql = StringExtension.trim(a);

            if (newSql.Substring(0, 1) == "(" && newSql.Substring(newSql.Length - 1) == ")")
            {
                var datas = StringExtension.split("(" + newSql + ")", "&&");

                foreach (var mathchedDataSeries in datas)
                {
                    var ss = StringExtension.trim(mathchedDataSeries);
                    if (ss != null && ss != "")
                    {
                        s.push(mathchedDataSeries);
                    }
                }
            }
            else
            {
                return null;
            }

            return s;
        }

        /// <summary>
        /// Reads the value from the current point's first item, falling back to the point itself
        /// when that gives null. Any exception is swallowed and yields null.
        /// </summary>
        private object _getIdentityValue(string a)
        {
            var point = this._current();
            try
            {
                IBinding<object> binding = this._getBinding(a);
                object value = binding._getValue(point.getItem1());
                if (value == null)
                {
                    value = binding._getValue(point);
                }
                return value;
            }
            catch
            {
            }
            
            return null;
        }

        /// <summary>
        /// Returns true for every string, since _createExpression always returns a cached or new
        /// expression.
        /// </summary>
        public Boolean isIdentityExpression(string expression)
        {
            return this._createExpression(expression) != null;
        }

        public object getIdentityValue(string identity)
        {
            IExpression expression = this._createExpression(identity);
            if (expression != null)
            {
                return this._getExpressionValue(expression);
            }
            return null;
        }
    }
}
