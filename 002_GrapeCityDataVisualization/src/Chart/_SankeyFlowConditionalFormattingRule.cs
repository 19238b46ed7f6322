/*
 * Picks the Sankey flow view that a conditional formatting rule action applies to. An action with
 * no target element, or with "flow" or "link", acts on the current flow view, and any other target
 * gets null.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;


namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyFlowConditionalFormattingRule : _ConditionalFormattingRule<ISankeyFlowView>
    {
        public _SankeyFlowConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override ISankeyFlowView _findActionTarget(IRuleActionOption option)
        {
            if (option.targetElement == null || option.targetElement == "flow" || option.targetElement == "link")
            {
                return this._current();
            }

            return null;
        }
    }
}
