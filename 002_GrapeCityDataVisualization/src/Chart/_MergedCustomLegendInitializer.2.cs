/*
 * Builds and colors a merged custom legend. _setUp turns the first definition's custom legend
 * items into legend entries, each holding a rule built for its rule type. It then files each point
 * view of the plot area under the first entry whose rule accepts it, in the legend's key-to-points
 * map. _apply later colors the entries for series legends.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedCustomLegendInitializer :
        _MergedItemizedLegendInitializer<
            _MergedCustomLegendDataModel,
            ICustomEncodingLegendDefinition,
            _CustomItemizedValuePointLegendItem
        >
    {
        public _MergedCustomLegendInitializer(
            _MergedCustomLegendDataModel legend,
            List<ICustomEncodingLegendDefinition> definition
        ) : base(legend, definition)
        {
        }

        /// <summary>
        /// Joins title and rule type with one space, so "A" and "B" give "A B"; this is the key
        /// handed to each legend item.
        /// </summary>
        private string buildKey(string title, string ruleType)
        {
            return title + " " + ruleType;
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            List<IConfigPluginOption> pluginOptions = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // Only the first definition's custom items and plot definition are read, even when
            // several definitions are merged.
            var firstDefinition = _definitions[0];

            List<_CustomItemizedValuePointLegendItem> items = new List<_CustomItemizedValuePointLegendItem>();

            var stringFormating = _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, firstDefinition._pluginCollection);

            foreach (var def in firstDefinition._getCustomLegendEncodingDefinition()._getCustomLegendItems())
            {
                ICustomLegendItemRule rule = _BuildInCustomLegendItemRuleBuilderCollection
                    ._defaultBuildInCustomLegendItemRuleBuilders()
                    ._rule(firstDefinition._getPlotDefinition(), def.ruleType, pluginOptions, pluginCollection);

                string key = buildKey(def.title, def.ruleType);

                _CustomItemizedValuePointLegendItem item = new _CustomItemizedValuePointLegendItem(
                    _mergedLegend,
                    def.title,
                    rule,
                    key,
                    stringFormating
                );

                items.push(item);
            }

            // Each point view goes under at most one item: items are tried in definition order and
            // the inner loop stops at the first accepting rule, so a point that no rule accepts is
            // left out of the map.
            foreach (var pointView in _BuildInLegendDataPointsPolicyBuilderCollection
                ._defaultBuildInLegendDataPointsPolicyBuilders()
                ._dataPointsPolicy(_mergedLegend, pluginOptions, pluginCollection)
                ._getPointViews(plotAreaView, _mergedLegend))
            {
                foreach (var item in items)
                {
                    if (item.rule.conformity(pointView))
                    {
                        var dataPointKey = item._dataPointKey();

                        var pointViews = _mergedLegend._dataPointKeysMap._get(dataPointKey);

                        // The list for a key is created and stored on first use, so later points
                        // with the same key append to it.
                        if (pointViews == null)
                        {
                            pointViews = new List<IPointView>();

                            _mergedLegend._dataPointKeysMap._set(dataPointKey, pointViews);
                        }

                        pointViews.push(pointView);

                        break;
                    }
                }
            }

            // The collected entries are added to the legend's items in one call.
            _mergedLegend.__items.push(items.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Colors are only assigned here for series legends, while _adopterApply runs for every
            // legend type.
            if (_LegendUtility._isType(_mergedLegend, LegendType.series))
            {
                applySeriesColors(plotAreaView);
            }

            _adopterApply(plotAreaView);
        }

        private void applySeriesColors(IPlotAreaView plotAreaView)
        {
            // Sorting first makes iterator colors follow the sorted item order.
            _sortItems();

            foreach (var item in _mergedLegend.__items)
            {
                var color = _getColorProvider()._colorWithValue((DataValueType)(item.key));

                // Only items the color provider has no color for draw from the iterator, so
                // provider-colored items do not advance it.
                if (color == null)
                {
                    color = nextColor(plotAreaView);
                }

                item._updateColor(color);
            }
        }

        private IColor nextColor(IPlotAreaView plotAreaView)
        {
            return _getColorIterator(plotAreaView)._next(true);
        }
    }
}
