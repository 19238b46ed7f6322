/*
 * Lets a conditional formatting rule action set a view property by name, passing an untyped value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue);
    }
}
