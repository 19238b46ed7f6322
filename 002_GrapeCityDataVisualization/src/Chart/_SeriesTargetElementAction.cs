/*
 * Assigns rule action values for a series-level rule to the series itself, to its points, or to
 * both.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SeriesTargetElementAction : _TargetElementAction<ISeriesView>
    {
        public _SeriesTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction) : base(option, pluginOptions, pluginCollction)
        {
        }
        protected override void _assign(ISeriesView target, string name, object value)
        {
            if (_option.targetElement == "series")
            {
                target._setRuleActionPropertyValue(name, value);
            }

            // Independent of the target check, any name beginning with "style." is written to
            // every point of the series, so a "series" target with such a name updates both
            // levels.
            if (name != null && name.startsWith("style."))
            {
                target._traversePointView(p => p._setRuleActionPropertyValue(name, value));
            }
        }
    }
}
