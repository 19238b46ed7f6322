/*
 * Turns rule options whose type is "axisCF" into _AxisLabelConditionalFormattingRule objects,
 * passing the option, plugin options and plugin collection straight through. A null option or any
 * other type yields null, so other builders can be tried. The static _defaultPlugin gives one
 * shared instance.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
  public class _AxisConditionalFormattingRulePlugin : IConditionalFormattingRuleBuilder, IQueryInterface, IPlugin
  {
    public readonly static _AxisConditionalFormattingRulePlugin _defaultPlugin = new _AxisConditionalFormattingRulePlugin();

    public _AxisConditionalFormattingRulePlugin()
    {
      name = "axisCF";
      type = _BuildInConditionalFormattingRuleBuilderCollection._pluginType;
      priority = -1;
    }

    public IConditionalFormattingRule buildConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection)
    {
      if (option != null && option.type == "axisCF")
      {
        return new _AxisLabelConditionalFormattingRule(option, pluginOptions, pluginCollection);
      }

      return null;
    }

    public string name { get; private set; }
    /// <summary>
    /// Answers capability lookups by exact name: only these two names return this object, and every
    /// other name returns null.
    /// </summary>
    public IQueryInterface queryInterface(string name)
    {
      if (name == "IPlugin" || name == "IConditionalFormattingRuleBuilder")
        return this;

      return null;

    }

    public string type { get; private set; }

    public double priority { get; private set; }
  }
}
