/*
 * A view that receives conditional formatting rules one per call, with a separate hook named for
 * after the rules are applied.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISupportConditionalFormattingRuleView : IView, IQueryInterface
    {
        void _applyConditionFormattingRule(IConditionalFormattingRule rule);
        void _afterApplyConditionFormattingRules();
    }
}
