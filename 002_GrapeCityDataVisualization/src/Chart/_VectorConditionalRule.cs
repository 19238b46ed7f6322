/*
 * Decides whether a chart point satisfies a condition made of identities joined by "&&". The
 * condition is split once in the constructor. evaluate stores the point as the current context,
 * then checks each identity by reading it as a data path through a cached binding. When that read
 * gives null, it asks the calculation engine to evaluate the identity, with this object as the
 * engine's proxy. Bindings and expressions are cached per path and per identity for reuse across
 * calls.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Chart.Components;
    using GrapeCity.DataVisualization.Options;

    public class _VectorConditionalRule : ICalculationEngineProxy
    {
        private readonly ICalculationEngine _calculationEngine;

        public _VectorConditionalRule(string condition, PluginCollection pluginCollection = null) 
        {
            var options = new List<IConfigPluginOption>();
            // The engine gets this object as its proxy, with an empty option list, from the shared
            // default builders.
            _calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("c#", this, options, pluginCollection);

            _identityNames = _parseDelimitedList(condition);
            _bindings = new _Map<string, IBinding<object>>();
            _identityExprs = new _Map<string, IExpression>();
        }

        private readonly List<string> _identityNames;
        private readonly _Map<string, IExpression> _identityExprs;
        private readonly _Map<string, IBinding<object>> _bindings;

        /// <summary>
        /// Set by evaluate and read by _readIdentityValue; before any evaluate it is null, so reads
        /// fail and return null.
        /// </summary>
        private IPointView _curContext;

        protected IPointView _current()
        {
            return _curContext;
        }

        protected IBinding<object> _createBinding(string path)
        {
            return new _AnyValueBinding(path);
        }

        protected IBinding<object> _getBinding(string path)
        {
            var binding = _bindings._get(path);
            if (binding != null)
            {
                return binding;
            }

            binding = _createBinding(path);
            _bindings._set(path, binding);
            return binding;
        }

        protected IExpression _createExpression(string identity)
        {
            var expr = _identityExprs._get(identity);
            if (expr != null)
            {
                return expr;
            }

            expr = new _Expression(identity);
            _identityExprs._set(identity, expr);
            return expr;
        }

        protected object _getExpressionValue(IExpression expression)
        {
            return _readIdentityValue(expression._expression);
        }

        public bool evaluate(IPointView context)
        {
            // A missing engine or an unparsed condition counts as not satisfied.
            if(_calculationEngine == null)
            {
                return false;
            }

            if(_identityNames == null)
            {
                return false;
            }

            var result = true;
            _curContext = context;

            using (var enumerator = _identityNames.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var identityName = enumerator.Current;
                    if (!result)
                    {
                        break;
                    }
                    
                    // An identity that resolves to a non-null value from the point counts as met
                    // without consulting the engine.
                    if (getIdentityValue(identityName) != null)
                    {
                        continue;
                    }

                    var ret = _calculationEngine.evaluate("C#", identityName);
                    // A null or false engine result fails the rule, and the loop stops at the next
                    // identity. An empty identity list leaves the result true.
                    if (ret == null || !(bool)ret)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        private List<string> _parseDelimitedList(string val)
        {
            var list = new List<string>();

            // An empty condition gives an empty list, so evaluate returns true.
            if (val.Length == 0)
            {
                return list;
            }

            var trimmed = val.trim();
            // Only a condition wrapped in parentheses is split; any other form returns null, which
            // evaluate treats as false.
            if (trimmed.charAt(0) == "(" && trimmed.charAt(trimmed.Length - 1) == ")")
            {
                var names = ("(" + trimmed + ")").split(@"\&\&+");
                using (var enumerator = names.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var name = enumerator.Current;
                        var name2 = name.trim();
                        if (name2 != null && name2 != "")
                        {
                            list.push(name);
                        }
                    }
                }
                return list;
            }

            return null;
        }

        private object _readIdentityValue(string identity)
        {
            try
            {
                var c = _current();
                var binding = _getBinding(identity);
                // Looks the path up on the point's first item, then on the point itself when that
                // gives null. Any exception yields null.
                var val = binding._getValue(c.getItem1());
                if (val == null)
                {
                    val = binding._getValue(c);
                }

                return val;
            }
            catch
            {
            }

            return null;
        }

        public bool isIdentityExpression(string expression)
        {
            // Always true, since _createExpression returns a cached or new expression; the call
            // also caches that expression.
            return _createExpression(expression) != null;
        }

        public object getIdentityValue(string identity)
        {
            var expr = _createExpression(identity);
            if (expr != null)
            {
                return _getExpressionValue(expr);
            }

            return null;
        }
    }   
}
