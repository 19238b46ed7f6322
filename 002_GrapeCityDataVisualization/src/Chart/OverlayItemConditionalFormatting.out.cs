// Copies kept out of the build, moved unchanged from OverlayItemConditionalFormatting.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
  /// <summary>
  /// Applies rule-action values to an overlay item, routing each property either to the view or to
  /// the model proxy.
  /// </summary>
  public class _OverlayItemTargetElementAction : _TargetElementAction<IOverlayItemView>
  {
    /// <summary>
    /// Can be null when the overlay item does not return an IModelProxy; proxy writes are then
    /// dropped without error.
    /// </summary>
    private readonly IModelProxy _proxy;
    public _OverlayItemTargetElementAction(IRuleActionOption option, IModelProxy proxy, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
    {
      _proxy = proxy;
    }

    private void _setProxyValue(string name, object value)
    {
      _proxy?.set(name, value);
    }

    /// <summary>
    /// Names starting with "ruleAction" or "splitLine" are set on the view itself; any other name,
    /// including null, goes to the proxy.
    /// </summary>
    protected override void _assign(IOverlayItemView target, string name, object value)
    {
      if (name != null &&
          (name.startsWith("ruleAction") ||
           name.startsWith("splitLine")))
      {
        target._setRuleActionPropertyValue(name, value);
        return;
      }

      _setProxyValue(name, value);
    }
  }
}

namespace GrapeCity.DataVisualization.Chart
{

  public class _OverlayItemConditionalFormattingRule : _ConditionalFormattingRule<IOverlayItemView>
  {
    public const string _conditionalFormattingRuleType = "OverlayItem";

    public _OverlayItemConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
    {

    }

    /// <summary>
    /// Only actions whose targetElement is exactly "OverlayItem" act on the current item; every
    /// other action gets no target.
    /// </summary>
    protected override IOverlayItemView _findActionTarget(IRuleActionOption option)
    {
      if (option.targetElement != null &&
          option.targetElement == "OverlayItem")
      {
        return _current();
      }

      return null;
    }

    /// <summary>
    /// With a current overlay item, the action gets that item's IModelProxy through queryInterface,
    /// null if the result is not a proxy; without a current item a plain _TargetElementAction is
    /// used.
    /// </summary>
    protected override ITargetElementAction<IOverlayItemView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
    {
      var overlayItem = _current();
      if (overlayItem != null)
      {
        return new _OverlayItemTargetElementAction(option, overlayItem.queryInterface("IModelProxy") as IModelProxy, pluginOptions, pluginCollction);
      }

      return new _TargetElementAction<IOverlayItemView>(option, pluginOptions, pluginCollction);
    }

    /// <summary>
    /// Expressions are cached per identity string, so rules with the same text reuse one built
    /// expression instead of running the default builder again.
    /// </summary>
    protected override IExpression _createExpression(string identity)
    {
      // build from cache
      var exp = _cacheExpression._get(identity);
      if (exp != null)
      {
        return exp;
      }

      // build
      exp = _OverlayItemConditionalFormattingRuleExpressionBuilder._defaultBuilder().build(identity);
      _cacheExpression._set(identity, exp);

      return exp;
    }
  }
}

namespace GrapeCity.DataVisualization.Chart
{

  public class _OverlayItemConditionalFormattingRuleExpression : _RuleExpression
  {
    public _OverlayItemConditionalFormattingRuleExpression(string expression, _Map<string, IRuleExpression> subRuleExpressions) : base(expression, subRuleExpressions)
    {
    }

    /// <summary>
    /// Each binding path in the expression is resolved through an _ExcelExpressionBinding.
    /// </summary>
    protected override IBinding<object> _createBinding(string path)
    {
      return new _ExcelExpressionBinding(path);
    }
  }
}
