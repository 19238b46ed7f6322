// Copies kept out of the build, moved unchanged from _RuleExpressionBuilder.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	/// <summary>
	/// Evaluates a rule path against a view. Each sub-rule's result is spliced into the expression
	/// text as _RuleValue(...), and the resulting path is then read through a binding.
	/// </summary>
	public class _RuleExpression : _Expression, IRuleExpression
	{
		public _RuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions) : base(expression)
		{
			this._subRuleExpressions = subRuleExpressions;
			this._bindings = new _Map<string, IBinding<object>>();
		}

		private readonly _Map<string, IRuleExpression> _subRuleExpressions;

		private readonly _Map<string, IBinding<object>> _bindings;

		/// <summary>
		/// Subclasses can override this to supply another kind of binding; the default reads any
		/// value by path.
		/// </summary>
		protected virtual IBinding<object> _createBinding(string path)
		{
			return new _AnyValueBinding(path);
		}

		protected IBinding<object> _getBinding(string path)
		{
			// Bindings are cached per path, so each distinct path is created once and reused on
			// every later evaluation.
			var binding = this._bindings._get(path);
			if (binding != null)
			{
				return binding;
			}
			binding = this._createBinding(path);
			this._bindings._set(path, binding);
			return binding;
		}

		public object _evaluate(IView current)
		{
			if (current == null)
			{
				return null;
			}

			var expression = this._expression;
			// An empty expression evaluates to the view itself.
			if (expression == "")
			{
				return current;
			}
			foreach (var key in this._subRuleExpressions._keys)
			{
				// Each sub-rule is evaluated against the same view. Only number or string results
				// are accepted; any other result throws an InvalidOperation error carrying that
				// value.
				var value = this._subRuleExpressions._get(key)._evaluate(current);
				string v;
				if (Functions.TypeOf(value) == "number")
				{
					v = value.toString();
				}
				else if (Functions.TypeOf(value) == "string")
				{
					v = (value as string);
				}
				else
				{
					throw new RuntimeError(ErrorCode._InvalidOperation, new object[] { value });
				}

				expression = expression.replace(key, "_RuleValue(" + v + ")");
			}

			var matches = new RegExp("^_RuleValue\\(.*\\)", "").exec(expression);
			if (matches != null)
			{
				// substring(11) drops the 11-character "_RuleValue(" prefix. When the expression
				// starts with a spliced value, that value is read first, and a null there ends the
				// evaluation with null.
				var value = this._getBinding(matches[0].substring(11))._getValue(current);
				if (value == null)
				{
					return null;
				}
			}

			return this._getBinding(expression.substring(11))._getValue(current);
		}
	}
}
