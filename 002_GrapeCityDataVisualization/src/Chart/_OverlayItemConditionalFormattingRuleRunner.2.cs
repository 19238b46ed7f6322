/*
 * Applies conditional formatting rules from an overlay's options to one of its item views. _apply
 * reads the rule options from the item's overlay definition, and
 * _createOverlayItemConditionalFormattingRules turns each option into a rule component through the
 * built-in builder collection. Only components whose option type is "threshold" are then applied
 * to the item, in option order.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRuleRunner
    {
        /// <summary>
        /// A null item view is ignored; otherwise the overlay view and its definition are
        /// dereferenced without checks, so both must be present.
        /// </summary>
        public void _apply(IOverlayItemView itemView)
        {
            if (itemView != null)
            {
                _applyOverlayItemViewConditionFormattingRules(itemView, _createOverlayItemConditionalFormattingRules(itemView, itemView._getOverlayView()._getDefinition()._getOverlayOption().rules));
            }
        }
        protected void _applyOverlayItemViewConditionFormattingRules(IOverlayItemView itemView, List<IConditionalFormattingRule> ItemViewRules)
        {
            for (var ruleItem = ItemViewRules.GetEnumerator(); ruleItem.MoveNext();)
            {
                // Rules of any other type are built but skipped here.
                if (ruleItem.Current._option.type != (("threshold"))) continue;

                itemView._applyConditionFormattingRule(ruleItem.Current);
            }
        }
        protected List<IConditionalFormattingRule> _createOverlayItemConditionalFormattingRules(IOverlayItemView itemView, List<IRuleOption> rulesOption)
        {
            var result = new List<IConditionalFormattingRule>();
            do
            {
                if (!(rulesOption != null))
                {
                    break;
                }
                // Each rule gets its own empty plugin list along with the definition's plugin
                // collection. Null rule options, and rules the builder returns as null, are left
                // out, and a null option list yields an empty result.
                rulesOption.forEach((rule) => {
                    var plugins = new List<IConfigPluginOption>();
                    do
                    {
                        if (!(rule != null))
                        {
                            break;
                        }
                        var pluginCollection = itemView._getOverlayView()._getDefinition()._pluginCollection;
                        var ruleComponent = _BuildInConditionalFormattingRuleBuilderCollection._defaultBuildInConditionalFormattingRuleBuilders()._conditionalFormattingRule(rule, plugins, pluginCollection);
                        if (!(ruleComponent != null))
                        {
                            break;
                        }
                        result.push(ruleComponent);
                    }
                    while (false);
                });
            }
            while (false);
            return result;
        }
    }
}
