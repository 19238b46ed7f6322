/*
 * Sets the rule action property with the given name to the given value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISupportConditionalFormattingRuleActionPropertyAccessor
    {
        void _setRuleActionPropertyValue(string ruleActionPropertyName, object ruleActionPropertyValue);
    }
}
