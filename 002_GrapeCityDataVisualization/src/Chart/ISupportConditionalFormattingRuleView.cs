/*
 * View that applies conditional formatting rules one at a time and is then called after the rules
 * have been applied.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISupportConditionalFormattingRuleView : IView
    {
        void _applyConditionFormattingRule(IConditionalFormattingRule rule);

        void _afterApplyConditionFormattingRules();
    }
}
