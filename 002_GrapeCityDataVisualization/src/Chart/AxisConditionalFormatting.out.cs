// Copies kept out of the build, moved unchanged from AxisConditionalFormatting.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

  /// <summary>
  /// AxisLabel ConditionalFormattingRule
  /// </summary>
  public class _AxisLabelConditionalFormattingRule : _ConditionalFormattingRule<IAxisLabelView>
  {
    /// <summary>
    /// Adds nothing to construction; the rule option, plugin options and collection all go to the
    /// base.
    /// </summary>
    public _AxisLabelConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
    {
    }

    /// <summary>
    /// Only an action whose targetElement is exactly "AxisLabel" acts on the current label view. A
    /// null or any other target returns null.
    /// </summary>
    protected override IAxisLabelView _findActionTarget(IRuleActionOption option)
    {
      if (option.targetElement != null && option.targetElement == "AxisLabel")
      {
        return _current();
      }

      return null;
    }

    /// <summary>
    /// Each action option gets its own axis-label target action, sharing this rule's plugin options
    /// and collection.
    /// </summary>
    protected override ITargetElementAction<IAxisLabelView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
    {
      return new _AxisLabelTargetElementAction(option, pluginOptions, pluginCollction);
    }
  }
}

namespace GrapeCity.DataVisualization.Chart
{

  /// <summary>
  /// Adds no behaviour of its own; it only fixes the base action's view type to axis label views.
  /// </summary>
  public class _AxisLabelTargetElementAction : _TargetElementAction<IAxisLabelView>
  {
    /// <summary>
    /// Passes the action option, plugin options and collection straight to the base.
    /// </summary>
    public _AxisLabelTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
    {
    }
  }
}
