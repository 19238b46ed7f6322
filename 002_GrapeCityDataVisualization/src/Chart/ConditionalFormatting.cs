/*
 * Applies conditional-formatting rule actions to a view by writing each configured property onto
 * the target, first resolving string values written as templates through a calculation engine.
 * _TargetElementAction builds that engine once, passing itself as the proxy, and caches parsed
 * rule expressions by identity string. _apply stores the current target so that identity values
 * are evaluated against that view. _RuleActionUtility separately resolves a single path step on an
 * object or an array.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    #region _ConditionalFormattingRule
    #endregion

    #region _TargetElementAction
    public class _TargetElementAction<TView> : ITargetElementAction<TView>, ICalculationEngineProxy
        where TView : class, IView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        protected readonly IRuleActionOption _option;

        /// <summary>
        /// Built expressions keyed by identity string; a null build result is never stored, so an
        /// identity the builder rejects is rebuilt on every lookup.
        /// </summary>
        private readonly _Map<string, IExpression> _cacheExpression;

        private readonly ICalculationEngine _engine;

        /// <summary>
        /// View being processed, set at the start of _apply and read by _getExpressionValue, so
        /// identity values always come from the most recent target.
        /// </summary>
        private TView _cur;

        public _TargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            _option = option;
            _cacheExpression = new _Map<string, IExpression>();
            // The action passes itself as the ICalculationEngineProxy, which gives the engine
            // access to isIdentityExpression and getIdentityValue.
            _engine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine("conditionalFormattingRuleActionValue", this, pluginOptions, pluginCollction);
        }

        protected IExpression _createExpression(string identity)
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

        protected object _getExpressionValue(IExpression expression)
        {
            if (expression is IRuleExpression ruleExpression)
            {
                var r = ruleExpression._evaluate(_cur);
                // A colour result is unwrapped to its color value so the caller receives a plain
                // value rather than the colour object.
                if (r != null && r is ICssColor color)
                {
                    r = color.color;
                }
                return r;
            }
            return null;
        }

        public void _apply(TView target)
        {
            _cur = target;
            var properties = _option.properties;
            if (properties == null || properties.Count == 0)
            {
                return;
            }
            foreach (var property in properties)
            {
                if (property != null && property.name != null)
                {
                    var value = property.value;
                    if (Functions.TypeOf(property.value) == "string")
                    {
                        // Matches "${@...}" or "$${@...}"; without a global flag, exec returns
                        // only the first match.
                        var r = new RegExp(@"(\$\$|\$)\{(@.+)\}", "");
                        var m = r.exec(_AnyTypeUtility._toStringOrNull(property.value));
                        if (m != null)
                        {
                            // Index 0 is the whole match, and substring(1) drops its first
                            // character: "${@size}" becomes "{@size}" and "$${@size}" becomes
                            // "${@size}". Any text around the match is discarded, because the
                            // whole value is replaced by the result.
                            var exp = _EscapedCharacterStringUtility._trim(m.@get(0)).substring(1);
                            if (_engine != null)
                            {
                                var res = _engine.evaluate("getValue", exp);
                                // Only number, boolean, string or Date results are kept; any other
                                // result assigns null instead of the template text.
                                if (Functions.TypeOf(res) == "number" || Functions.TypeOf(res) == "boolean" || Functions.TypeOf(res) == "string" || (res is Date))
                                {
                                    value = res;
                                }
                                else
                                {
                                    value = null;
                                }
                            }
                        }
                    }
                    // Non-string values, strings with no template, and templates seen when _engine
                    // is null are all assigned unchanged.
                    _assign(target, property.name, value);
                }
            }
        }

        /// <summary>
        /// Virtual so derived actions can change how a resolved value is written to the view.
        /// </summary>
        protected virtual void _assign(TView target, string name, object value)
        {
            target._setRuleActionPropertyValue(name, value);
        }

        public bool isIdentityExpression(string expression)
        {
            // True whenever the rule expression builder produces an expression for the text; the
            // built expression is cached as a side effect.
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
    #endregion

    public class _RuleActionUtility
    {
        /// <summary>
        /// Resolves one path step. On an object it reads the named property, and on an array it
        /// reads a bracketed index. Any other case returns null.
        /// </summary>
        public static object _getValueFromPath(object instance, string path)
        {
            if (instance == null || _Utility._isNullOrEmptyString(path))
            {
                return null;
            }
            if (!Array.isArray(instance))
            {
                if (_Utility._hasProperty(instance, path, true))
                {
                    var value = _Utility._getPropertyValue(instance, path);
                    if (value != null)
                    {
                        return value;
                    }
                    // If the property exists but holds null, an empty object is stored and read
                    // back so a caller can keep walking the path; if that write throws, null is
                    // returned.
                    try
                    {
                        _Utility._setPropertyValue(instance, path, new object());
                        return _Utility._getPropertyValue(instance, path);
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            else
            {
                if (path == "[current()]")
                {
                    return _Utility._getPropertyValue(instance, path);
                }
                else
                {
                    // "[2]" on a three-element array returns the last element, while "[5]" and
                    // "[x]" return null; "[]" fails the length check.
                    if (path.Length > 2 && path.charAt(0) == "[" && path.charAt(path.Length - 1) == "]")
                    {
                        path = path.substring(1, path.Length - 1);
                        var index = Functions.parseInt(path, 10);
                        if (Functions.isNaN(index))
                        {
                            return null;
                        }
                        var arr = instance.asArray<object>();
                        if (0 <= index && index < arr.Count)
                        {
                            return arr.@get(index);
                        }
                        return null;
                    }
                }
            }
            return null;
        }
    }

    #region _AlgorithmUtils
    #endregion
}
