/*
 * Rule expression for overlay item rules whose only change to the base is how a path is bound:
 * each path becomes an _ExcelExpressionBinding.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRuleExpression : _RuleExpression
    {
        public _OverlayItemConditionalFormattingRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions)
            : base(expression, subRuleExpressions)
        {
        }

        protected override IBinding<object> _createBinding(string path)
        {
            return new _ExcelExpressionBinding(path);
        }
    }
}
