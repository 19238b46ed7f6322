/*
 * Turns an expression string into a rule expression. The text is preprocessed so that quoted
 * property[...]. segments get a $dv prefix, then it is trimmed. If a quoted string or
 * property[...] part is found, each match of the path pattern inside it is stripped of its first
 * and last characters and built recursively into a sub-expression keyed by that match. These
 * sub-expressions go into the new rule expression, and text without such a part yields null.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RuleExpressionBuilder : IRuleExpressionBuilder
    {
        private static _RuleExpressionBuilder _defaultBuilderInstance;

        /// <summary>
        /// The shared builder is created lazily under a lock, so only one exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _RuleExpressionBuilder _defaultBuilder()
        {
            if (_defaultBuilderInstance == default)
                _defaultBuilderInstance = new _RuleExpressionBuilder();
            return _defaultBuilderInstance;
        }

        /// <summary>
        /// Overridable factory, so subclasses can return their own expression type.
        /// </summary>
        protected virtual IRuleExpression _createRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions)
        {
            return new _RuleExpression(expression, subRuleExpressions);
        }

        private string _preprocess(string expression) {
            var str = expression;
            var regExp = new RegExp("(?<subexpression>property\\[(('(?:[^'\\\\]|\\\\.)*')|(\"(?:[^\"\\\\]|\\\\.)*\"))\\]\\.)", "gm");
            var execut = default(RegExpArray);
            while ((execut = regExp.exec(str)) != default)
            {
                var regexp = new RegExp("\\$dv", "");
                // A segment that already contains $dv gets $dv in place of its first character,
                // while others get $dv. in front, e.g. property['a']. becomes $dv.property['a']..
                if (regexp.test(execut[0]))
                    str = expression.replace(execut[0], "$dv" + execut[0].substring(1));
                else
                    str = expression.replace(execut[0], "$dv." + execut[0]); 
            }

            return str;
        }

        public IRuleExpression build(string expression)
        {
            // A null expression yields default without further work.
            if (expression == default)
                return default;
            var trimedExpression = _EscapedCharacterStringUtility._trim(this._preprocess(expression));
            var regExp = new RegExp("[\"']((?:[^'\\\\]|\\\\.)*)['\"]|(property\\[.*?\\])", "");
            var execut = regExp.exec(trimedExpression);
            if (execut != default)
            {
                var subRuleExpressions = new _Map<string, IRuleExpression>();
                var content = execut[0]; 
                var regExpForPath = new RegExp("[\\\\]'", "g");
                RegExpArray executForPath;
                while ((executForPath = regExpForPath.exec(content)) != default)
                {
                    var subExpression = executForPath[0];
                    var path = subExpression.substring(1, subExpression.Length - 1);
                    var subRuleExpressionForPath = build(path);
                    // Sub-parts that build to nothing are left out of the map.
                    if (subRuleExpressionForPath != default)
                        subRuleExpressions._set(subExpression, subRuleExpressionForPath);
                }
                return this._createRuleExpression(trimedExpression, subRuleExpressions);
            }
            return null;
        }
    }
}
