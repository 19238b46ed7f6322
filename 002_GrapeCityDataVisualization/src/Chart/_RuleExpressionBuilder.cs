/*
 * Singleton builder that turns rule text starting with % into a _RuleExpression, after rewriting
 * bracketed names into a _RuleValue( prefix and trimming. The text is scanned for @, # or $
 * digits:digits operands. Each nested one is built recursively and stored under its matched text,
 * and text not starting with % yields null.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

	public class _RuleExpressionBuilder : IRuleExpressionBuilder
	{
		/// <summary>
		/// The lock makes concurrent first calls share one builder.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static _RuleExpressionBuilder _defaultBuilder()
		{
			if (_RuleExpressionBuilder._defaultBuilders == null)
			{
				_RuleExpressionBuilder._defaultBuilders = new _RuleExpressionBuilder();
			}

			return _RuleExpressionBuilder._defaultBuilders;
		}

		private static _RuleExpressionBuilder _defaultBuilders;

		protected virtual IRuleExpression _createRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions)
		{
			return new _RuleExpression(expression, subRuleExpressions);
		}

		private string _aggregate(string expression)
		{
			string expression2 = expression;
			var aggregationRegex = new RegExp("\\[[^\\[\\]]+\\]", "g");
			RegExpArray matches;
			while ((matches = aggregationRegex.exec(expression2)) != null)
			{
				var ruleStart = new RegExp("^[\\#\\$]", "");
				if (ruleStart.test(matches[0]))
				{
					expression2 = expression.replace(matches[0], "_RuleValue(" + matches[0].substring(1));
				}
				else
				{
					expression2 = expression.replace(matches[0], "_RuleValue(" + matches[0]);
				}
			}
			return expression2;
		}

		public IRuleExpression build(string expression)
		{
			if (expression == null)
			{
				return null;
			}
			var expression1 = _EscapedCharacterStringUtility._trim(this._aggregate(expression));

			// Only text starting with % qualifies, and the match then spans the rest of that line,
			// so every operand on it is scanned.
			var regex = new RegExp("^\\%(?<child>.*)", "");
			var atExpression = regex.exec(expression1);

			if (atExpression != null)
			{
				var subExpressions = new _Map<string, IRuleExpression>();
				string subExpression = atExpression[0];
				// In "%(#1:2)+1" the ^ alternatives cannot match past the start, so the scan finds
				// the key "(#1:2)".
				var subRegex = new RegExp("(^@|^\\()(@|#|\\$)\\d+:\\d+(@|#|\\$)?$|((#|@|\\$)\\d+:\\d+)|(\\((#|@|\\$)\\d+:\\d+\\))", "g");
				RegExpArray subMatches;
				while ((subMatches = subRegex.exec(subExpression)) != null)
				{
					var subKey = subMatches[0];
					var innerExpression = subKey.substring(1, subKey.Length - 1);
					var expr = this.build(innerExpression);
					if (expr != null)
					{
						subExpressions._set(subKey, expr);
					}
				}
				return this._createRuleExpression(expression1, subExpressions);
			}
			return null;
		}
	}
}
