/*
 * Builds a conditional formatting rule from a rule option, plugin options and a plugin collection.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IConditionalFormattingRuleBuilder : IQueryInterface
    {
        /// <summary>
        /// This builder method has no leading underscore, unlike most builders here.
        /// </summary>
        IConditionalFormattingRule buildConditionalFormattingRule(Options.IRuleOption option, List<Options.IConfigPluginOption> pluginOptions, PluginCollection pluginCollection);
    }
}
