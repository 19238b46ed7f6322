/*
 * Plugin that turns a rule option whose type is "axis" into an axis-label conditional formatting
 * rule, and returns null for a null option or any other type. Its name, type and priority come
 * from shared conditional formatting constants and can only be set inside the class.
 * queryInterface answers only to the plugin and rule-builder interface names.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisConditionalFormattingRulePlugin : IConditionalFormattingRuleBuilder
    {
        #region IPlugin Members

        public string name { get; private set; } = _ConditionalFormattingConstants.axisConditionalFormattingRulePluginName;
        public string type { get; private set; } = _ConditionalFormattingConstants.rulePluginType;
        public double priority { get; private set; } = _ConditionalFormattingConstants.rulePluginPriority;

        /// <summary>
        /// Returns itself only for the two interface names this class implements; any other name
        /// gives null.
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
        /// The type check is an exact, case-sensitive string compare, so an option of type "Axis"
        /// gives null.
        /// </summary>
        public IConditionalFormattingRule buildConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
        {
            if (option != null)
            {
                if (option.type == "axis")
                {
                    return new _AxisLabelConditionalFormattingRule(option, pluginOptions, pluginCollection);
                }
            }
            return null;
        }

        /// <summary>
        /// Single shared instance; the class holds no state that a build call changes.
        /// </summary>
        public static readonly _AxisConditionalFormattingRulePlugin _defaultPlugin = new _AxisConditionalFormattingRulePlugin();
    }

}
