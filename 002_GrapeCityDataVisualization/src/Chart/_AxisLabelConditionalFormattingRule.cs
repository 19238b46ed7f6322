/*
 * Conditional formatting rule over axis tick label views. The base rule supplies the current label
 * through _current(); this class picks which action options apply to that label and creates the
 * action that edits it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabelConditionalFormattingRule : _ConditionalFormattingRule<IAxisLabelView>
    {
        public _AxisLabelConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override IAxisLabelView _findActionTarget(IRuleActionOption option)
        {

            // An action with a null targetElement, or any value other than exactly
            // "axisTickLabel", has no target and gets null.
            if (option.targetElement != null)
            {
                if (option.targetElement == "axisTickLabel")
                {
                    return _current();
                }
            }

            return null;
        }

        /// <summary>
        /// Every action of this rule is an axis-label action, built with the same plugin options
        /// and collection.
        /// </summary>
        protected override ITargetElementAction<IAxisLabelView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return new _AxisLabelTargetElementAction(option, pluginOptions, pluginCollction);
        }
    }
}
