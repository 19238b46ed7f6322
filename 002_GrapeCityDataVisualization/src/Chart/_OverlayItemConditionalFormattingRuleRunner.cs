/*
 * Applies overlay-item conditional formatting to one item view. It reads the rule options from the
 * item's overlay definition and turns each into a rule through the built-in rule builders. It then
 * applies to the view only the rules whose option type is "overlayItemCF". The rules are rebuilt
 * on every _apply call and are not cached.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRuleRunner
    {
        public void _apply(IOverlayItemView itemView)
        {
            if (itemView != null)
            {
                // A null view is ignored. The rule list is built from the overlay option's rules
                // and applied in a single pass.
                _applyOverlayItemViewConditionFormattingRules(itemView, _createOverlayItemConditionalFormattingRules(itemView, itemView._getOverlayView()._getOverlayDefinition()._getOverlayOption().rules));
            }
        }

        protected void _applyOverlayItemViewConditionFormattingRules(IOverlayItemView itemView, List<IConditionalFormattingRule> ItemViewRules)
        {
            foreach (var rule in ItemViewRules)
            {
                // Rules of any other type are built but not applied.
                if (rule._option.type == "overlayItemCF")
                {
                    itemView._applyConditionFormattingRule(rule);
                }
            }
        }

        /// <summary>
        /// Keeps the order of the options. Null options and options the builder cannot turn into a
        /// rule (it returns null) are dropped. If the options list is null, the result is an empty
        /// list, so nothing is applied.
        /// </summary>
        protected List<IConditionalFormattingRule> _createOverlayItemConditionalFormattingRules(IOverlayItemView itemView, List<IRuleOption> rulesOption)
        {
            var newRulesCollection = new List<IConditionalFormattingRule>();

            if (rulesOption != null)
            {
                rulesOption.forEach(ruleOption =>
                {
                    if (ruleOption != null)
                    {
                        var emptyPluginCollection = new List<IConfigPluginOption>();
                        var overlayDefinitionPluginCollection = itemView._getOverlayView()._getOverlayDefinition()._pluginCollection;
                        // An empty plugin list goes in the first plugin slot, and the overlay
                        // definition's plugin collection goes in the second.
                        var newRule = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(ruleOption, emptyPluginCollection, overlayDefinitionPluginCollection);

                        if (newRule != null)
                        {
                            newRulesCollection.push(newRule);
                        }
                    }
                }
                );
            }
            return newRulesCollection;
        }
    }
}
