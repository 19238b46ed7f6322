/*
 * Plugin that turns a rule option whose type is "overlayItem" into an overlay item conditional
 * formatting rule, and returns null for a null option or any other type. Its name, type and
 * priority come from shared conditional formatting constants and can only be set inside the class.
 * queryInterface answers only to the plugin and rule-builder interface names.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayItemConditionalFormattingRulePlugin : IConditionalFormattingRuleBuilder
    {
        #region IPlugin Members

        public string name { get; private set; } = _ConditionalFormattingConstants.overlayItemConditionalFormattingRulePluginName;
        public string type { get; private set; } = _ConditionalFormattingConstants.rulePluginType;
        public double priority { get; private set; } = _ConditionalFormattingConstants.rulePluginPriority;

        /// <summary>
        /// Returns itself only for the two interface names it implements; any other name gives
        /// null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name != _ConditionalFormattingConstants.iPluginTypeName && name != _ConditionalFormattingConstants.iConditionalFormattingRuleBuilderTypeName)
            {
                return null;
            }
            return this;
        }

        #endregion

        /// <summary>
        /// The type is matched exactly, with lowercase first letter, so "OverlayItem" does not
        /// match here.
        /// </summary>
        public IConditionalFormattingRule buildConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            if (option != null)
            {
                if (option.type == "overlayItem")
                {
                    return new _OverlayItemConditionalFormattingRule(option, pluginOptions, pluginCollction);
                }
            }
            return null;
        }

        /// <summary>
        /// Single shared instance with no state that building changes.
        /// </summary>
        public static readonly _OverlayItemConditionalFormattingRulePlugin _defaultPlugin = new _OverlayItemConditionalFormattingRulePlugin();
    }
}
