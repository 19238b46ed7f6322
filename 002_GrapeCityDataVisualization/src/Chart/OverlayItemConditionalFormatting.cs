/*
 * Holds two pieces for overlay-item conditional formatting. The first is a lazily created
 * expression builder whose only change to its base is the kind of expression object it creates.
 * The second is a plugin that turns rule options of type "overlayItemCF" into
 * _OverlayItemConditionalFormattingRule objects. The plugin returns null for a null option or any
 * other type, and its queryInterface hands back itself only for IPlugin or
 * IConditionalFormattingRuleBuilder.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{

  public class _OverlayItemConditionalFormattingRuleExpressionBuilder : _RuleExpressionBuilder
  {
    private static _OverlayItemConditionalFormattingRuleExpressionBuilder _instance;
    /// <summary>
    /// On a static method, Synchronized locks the type, so concurrent first calls still create a
    /// single instance that every later call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static _OverlayItemConditionalFormattingRuleExpressionBuilder _defaultBuilder()
    {
      if (_instance == null)
      {
        _instance = new _OverlayItemConditionalFormattingRuleExpressionBuilder();
      }
      return _instance;
    }

    /// <summary>
    /// Each expression is wrapped, together with its named sub-expressions, in the overlay-item
    /// expression type.
    /// </summary>
    protected override IRuleExpression _createRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions)
    {
      return new _OverlayItemConditionalFormattingRuleExpression(expression, subRuleExpressions);
    }
  }

  public class _OverlayItemConditionalFormattingRulePlugin : IConditionalFormattingRuleBuilder, IQueryInterface, IPlugin
  {
    public readonly static _OverlayItemConditionalFormattingRulePlugin _defaultPlugin = new _OverlayItemConditionalFormattingRulePlugin();

    public _OverlayItemConditionalFormattingRulePlugin()
    {
      name = "overlayItemCF";
      type = _BuildInConditionalFormattingRuleBuilderCollection._pluginType;
      priority = -1;
    }

    public IConditionalFormattingRule buildConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
    {
      // The comparison is exact and case-sensitive, so "OverlayItemCF" would return null.
      if (option != null && option.type == "overlayItemCF")
      {
        return new _OverlayItemConditionalFormattingRule(option, pluginOptions, pluginCollction);
      }

      return null;
    }

    public string name { get; private set; }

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
