/*
 * Picks the Sankey node view that a conditional formatting rule action applies to. An action with
 * no target element, or with "node", acts on the current node view, and every other target gets
 * null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyNodeConditionalFormattingRule : _ConditionalFormattingRule<ISankeyNodeView>
    {
        public _SankeyNodeConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override ISankeyNodeView _findActionTarget(IRuleActionOption option)
        {
            if (option.targetElement == null || option.targetElement == "node")
            {
                return this._current();
            }

            return null;
        }
    }
}
