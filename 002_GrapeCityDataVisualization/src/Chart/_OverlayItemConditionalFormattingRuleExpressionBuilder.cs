/*
 * Shared builder of overlay item rule expressions. The inherited build does the work, and this
 * subclass only supplies the concrete expression type it creates.
 */
using System.Runtime.CompilerServices;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRuleExpressionBuilder : _RuleExpressionBuilder
    {
        private static _OverlayItemConditionalFormattingRuleExpressionBuilder _preDefinedBuilder;
        /// <summary>
        /// Synchronized lazy creation: concurrent first callers get the same single builder.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static _OverlayItemConditionalFormattingRuleExpressionBuilder _defaultBuilder()
        {
            if (_preDefinedBuilder == null)
            {
                _preDefinedBuilder = new _OverlayItemConditionalFormattingRuleExpressionBuilder();
            }
            return _preDefinedBuilder;
        }

        /// <summary>
        /// Sub-expressions are passed through as given, and the created expression binds paths as
        /// Excel expressions.
        /// </summary>
        protected override IRuleExpression _createRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions)
        {
            return new _OverlayItemConditionalFormattingRuleExpression(expression, subRuleExpressions);
        }
    }
}
