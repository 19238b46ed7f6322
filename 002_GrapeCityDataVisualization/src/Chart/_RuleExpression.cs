/*
 * Evaluates a rule expression against a view. Each sub-expression key in the text is replaced by
 * its own evaluated value in parentheses. The remaining text, minus its first character, is read
 * as a binding path on the view. Bindings are created on first use for each path and cached in
 * _bindings.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RuleExpression : _Expression, IRuleExpression
    {
        private readonly _Map<string, IRuleExpression> _requiredProperties;
        private readonly _Map<string, IBinding<object>> _bindings;

        public _RuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions) : base(expression)
        {
            _requiredProperties = subRuleExpressions;
            _bindings = new _Map<string, IBinding<object>>();
        }

        protected virtual IBinding<object> _createBinding(string path)
        {
            return new _AnyValueBinding(path);
        }

        protected IBinding<object> _getBinding(string path)
        {
            var binding = _bindings._get(path);
            // A cached binding is returned as is, so _createBinding runs once per distinct path.
            if (!(binding == default))
                return binding;

            binding = this._createBinding(path);
            _bindings._set(path, binding);
            return binding;
        }

        public  object _evaluate(IView current) { 
            if (current == default)
                return default;

            var expression = this._expression;
            // An empty expression means the view itself is the value.
            if (expression == "")
                return current;

            foreach(var name in _requiredProperties._keys)
            {
                var objectValue = _requiredProperties._get(name)._evaluate(current);
                string value;
                // Sub-results must be strings or numbers, and anything else raises an internal
                // error carrying the value.
                if (TypeScript.Functions.TypeOf(objectValue) == "string")
                    value = objectValue.toString();
                else if (TypeScript.Functions.TypeOf(objectValue) == "number")
                    value = objectValue as string;
                else
                    throw new RuntimeError(ErrorCode.InternalError, objectValue);

                expression = expression.replace(name, "(" + value + ")");
            }
			
            RegExp actualWholoeExpression = new RegExp("^\\%(?<child>.*)", "");
            var actualWholeExpressionMatch = actualWholoeExpression.exec(expression);
            // When the text starts with %, the binding for the text after % is tried first, and a
            // default value there makes the result default.
            if (!(actualWholeExpressionMatch == default) 
                && this._getBinding(actualWholeExpressionMatch[0].substring(1))._getValue(current)== default)
            {
                return default;
            }

            return this._getBinding(expression.substring(1))._getValue(current);
        }
    }
}
