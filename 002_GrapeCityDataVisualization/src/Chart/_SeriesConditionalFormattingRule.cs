/*
 * Applies conditional formatting rules to the series currently being evaluated. Actions with no
 * target element, or with "text" or "series", act on that series, and other targets are skipped;
 * every action is a _SeriesTargetElementAction, which can also pass style properties down to the
 * series' points.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SeriesConditionalFormattingRule : _ConditionalFormattingRule<ISeriesView>
    {
        public _SeriesConditionalFormattingRule(IRuleOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollection = null) : base(option, pluginOptions, pluginCollection)
        {
        }

        protected override ISeriesView _findActionTarget(IRuleActionOption option)
        {
            if ((option.targetElement == null || option.targetElement == "text" || option.targetElement == "series"))
            {
                return this._current();
            }
            return null;
        }

        protected override ITargetElementAction<ISeriesView> _createTargetElementAction(IRuleActionOption option, List<IConfigPluginOption> pluginOptions, PluginCollection pluginCollction)
        {
            return new _SeriesTargetElementAction(option, pluginOptions, pluginCollction);
        }
    }
}
