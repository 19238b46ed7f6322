// Copies kept out of the build, moved unchanged from _000ConditionalFormatting.cs: the built copies stand in other files.
using System.Collections.Generic;
using System.Text.Json.Serialization;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using JsonIgnore = System.Text.Json.Serialization.JsonIgnoreAttribute;
using JsonPropertyName = System.Text.Json.Serialization.JsonPropertyNameAttribute;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Applies one conditional-format rule action to a view. For each named property of the option,
    /// the value is passed on unchanged unless it is a string whose first non-space character is $,
    /// # or (. In that case the first character is removed and the rest is evaluated by a
    /// calculation engine, and a number, bool, string or Date result replaces the value, while any
    /// other result becomes null. The action is also the engine's proxy: identity strings are built
    /// into rule expressions, cached per string, and evaluated against the view that _apply stored,
    /// so _apply must set that view before evaluating.
    /// </summary>
    public class _TargetElementAction<TView> : ITargetElementAction<TView>, ICalculationEngineProxy where TView : IView, ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        #region constructor

        public _TargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            this._option = option;
            // Passes itself as proxy, so identifiers in evaluated text are resolved through
            // isIdentityExpression and getIdentityValue.
            this._calculationEngine = _BuildInCalculationEngineBuilderCollection._defaultBuildInCalculationEngineBuilders()._calculationEngine(JS.Undefined, this, pluginOptions, pluginCollction);
            this.__cacheExpression = new _Map<string, IExpression>();
        }

        #endregion

        #region methods

        protected readonly IRuleActionOption _option;
        private readonly ICalculationEngine _calculationEngine;
        /// <summary>
        /// Cache from identity string to built expression; it lives as long as the action.
        /// </summary>
        private readonly _Map<string, IExpression> __cacheExpression;
        private TView _view;

        protected IExpression _createExpression(string identity)
        {
            // Only non-null expressions are stored, so an identity that builds to null is rebuilt
            // on every call.
            var expression = this.__cacheExpression._get(identity);
            if (expression != null)
                return expression;
            expression = _RuleExpressionBuilder._defaultBuilder().build(identity);
            this.__cacheExpression._set(identity, expression);
            return expression;
        }

        protected object _getExpressionValue(IExpression expression)
        {
            // Only rule expressions are evaluated, against the view set by the latest _apply; a
            // CSS color result is reduced to its color value, and other expression types give
            // null.
            if (expression is IRuleExpression)
            {
                var value = (expression as IRuleExpression)._evaluate(this._view);
                if (value != null)
                {
                    if (value is ICssColor)
                        value = (value as ICssColor).color;
                }
                return value;
            }
            return null;
        }

        #endregion

        public void _apply(TView target)
        {
            // The target is stored before any evaluation because getIdentityValue evaluates
            // identities against it.
            this._view = target;
            var propertyList = this._option.properties;
            // A null or empty property list leaves the target unchanged; null entries and entries
            // without a name are skipped.
            if (propertyList == null || propertyList.Count == 0)
                return;
            foreach (var pro in propertyList)
            {
                if (pro == null)
                    continue;
                if (pro.name != null)
                {
                    object value = pro.value;
                    if (Functions.TypeOf(pro.value) == C.StringType)
                    {
                        string text = _AnyTypeUtility._toStringOrNull(pro.value);
                        // Example: "  $Sales" matches, trimming gives "$Sales" and substring(1)
                        // gives "Sales", which is then evaluated; a string not matching the
                        // pattern is assigned unchanged.
                        RegExpArray exec_parameter = new RegExp("^\\s*([$#(].*)\\s*$", "").exec(text);
                        if (exec_parameter != null)
                        {
                            text = exec_parameter[0]._trim().substring(1);
                            // Without an engine the stripped text is not used, and value stays the
                            // original string.
                            if (this._calculationEngine != null)
                            {
                                var result = this._calculationEngine.evaluate(JS.Undefined, text);
                                if (result is double || result is bool || Functions.TypeOf(result) == C.StringType)
                                    value = result;
                                else if (result is Date)
                                    value = (result as Date);
                                else value = null;
                            }
                        }
                    }
                    this._assign(target, pro.name, value);
                }
            }
        }

        /// <summary>
        /// Subclasses may override this to change how the value reaches the target.
        /// </summary>
        protected virtual void _assign(TView target, string name, object value)
        {
            target._setRuleActionPropertyValue(name, value);
        }

        public bool isIdentityExpression(string expression)
        {
            // True whenever the builder yields an expression, from the cache or new.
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
}

namespace GrapeCity.DataVisualization.Chart
{

    public class _RuleActionUtility
    {
        /// <summary>
        /// Arrays accept only "Length" or a bracketed index: "[2]" on a three-item array returns
        /// the third item, while "[3]", "[-1]" or "[x]" return null, and "[]" is too short to be
        /// tried. For other objects, an existing property with a value is returned; if the property
        /// holds null, a new empty object is stored there and read back, and null comes back if
        /// that assignment throws.
        /// </summary>
        public static object _getValueFromPath(object instance, string path)
        {
            if (instance == null || _Utility._isNullOrEmptyString(path))
                return null;
            if (Array.isArray(instance) == true)
            {
                if (path == "Length")
                    return _Utility._getPropertyValue(instance, path);
                else if (path.Length > 2)
                {
                    if (path.charAt(0) == "[" && path.charAt(path.Length - 1) == "]")
                    {
                        path = path.substring(1, path.Length - 1);
                        var intpath = Functions.parseInt(path, 10);
                        if (Functions.isNaN(intpath))
                            return null;
                        var arr = instance.asArray<object>();
                        if (intpath >= 0 && intpath < arr.Count)
                            return arr[(int)intpath];
                        else
                            return null;
                    }
                }
                return null;
            }
            if (_Utility._hasProperty(instance, path, true))
            {
                var value = _Utility._getPropertyValue(instance, path);
                if (value != null)
                    return value;
                else
                {
                    try
                    {
                        _Utility._setPropertyValue(instance, path, new object());
                        return _Utility._getPropertyValue(instance, path);
                    }
                    catch (System.Exception)
                    {
                        return null;
                    }
                }
            }
            return null;
        }
    }
}
