/*
 * Target-element action for axis label views that adds no behaviour; it hands its option, plugin
 * options and collection unchanged to the generic action.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _AxisLabelTargetElementAction : _TargetElementAction<IAxisLabelView>
    {
        public _AxisLabelTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
        {
        }
    }
}
