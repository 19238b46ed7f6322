/*
 * Builds a custom legend's items from its definition and files each plotted point under the item
 * whose rule it satisfies. _setUp makes one item per custom item definition, each with a rule, a
 * "title|ruleType" key string and one shared string formatter. It then walks the point views
 * chosen by the data-points policy, tests items from highest to lowest rule priority and records
 * each point in the legend's key map under the first matching item's data point key. _apply
 * colours the items when the legend is a colour legend, then always hands off to the adopter.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    [Hidden]
    public class _CustomLegendInitializer : _ItemizedLegendInitializer<_CustomValueDataPointItemizedLegendDataModel, ICustomEncodingLegendDefinition>
    {
        public _CustomLegendInitializer(_CustomValueDataPointItemizedLegendDataModel legend, ICustomEncodingLegendDefinition definition) : base(legend, definition)
        {
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            //获取图例数据
            var customLegendItomDefinitions = this._definition._getCustomLegendEncodingDefinition()._getCustomLegendItems();
            //获取字符串格式构建器
            var _stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definition._pluginCollection);
            var customLegends = new List<_CustomItemizedValuePointLegendItem>();

            foreach (var itemizedLegendDefinition in customLegendItomDefinitions)
            {
                //规则构建器
                var rule = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(this._definition._getPlotDefinition(), itemizedLegendDefinition.ruleType, plugins, pluginCollection);
                // The title and rule type are joined with "|", so title "High" and rule type
                // "range" give "High|range".
                var uniqueRule = this.__uniqueRule(itemizedLegendDefinition.title, itemizedLegendDefinition.ruleType);
                var itemizedLegend = new _CustomItemizedValuePointLegendItem(this._legend, itemizedLegendDefinition.title, rule, uniqueRule, _stringFormat);
                customLegends.push(itemizedLegend);
            }

            var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, plugins, pluginCollection)._getPointViews(plotAreaView, this._legend);

            //对自定义图例规则按优先级排序
            var x = customLegends.slice();
            // The comparator b - a orders by descending priority, so an item with priority 5 is
            // tested before one with priority 1.
            var itemizedLegends = x.sort((a, b) => b.rule.rulePriority - a.rule.rulePriority);

            foreach (var pointView in pointViews)
            {
                foreach (var itemizedlegend in itemizedLegends)
                {
                    // Only the first matching item takes the point, and the break stops the
                    // search. A point that matches no rule is not recorded.
                    if (itemizedlegend.rule.conformity(pointView))
                    {
                        var key = itemizedlegend._dataPointKey();
                        var values = this._legend._dataPointKeysMap._get(key);
                        // A key's list is created on its first matching point and stored in the
                        // map, so later points append to the same list.
                        if (values == null)
                        {
                            values = new List<IPointView>();
                            this._legend._dataPointKeysMap._set(key, values);
                        }
                        values.push(pointView);
                        break;
                    }
                }
            }

            this._legend.__items.push(customLegends.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Only colour legends get item colours; other legend types go straight to the adopter.
            if (_LegendUtility._isType(this._legend, LegendType.Color))
            {
                this.__applyValueColor(plotAreaView);
            }

            this._adopterApply(plotAreaView);
        }

        private string __uniqueRule(string text, string ruleType)
        {
            return text + "|" + ruleType;
        }

        /// <summary>
        /// Items are sorted first, so colours drawn from the iterator are handed out in sorted
        /// order. A custom item first asks the colour provider for a colour from its key, read as a
        /// data value, and takes the next iterator colour only when none is found. Any other item
        /// always takes the next iterator colour.
        /// </summary>
        private void __applyValueColor(IPlotAreaView plotAreaView)
        {
            this._sortItems();

            foreach (var item in this._legend.__items)
            {
                if (item is _CustomItemizedValuePointLegendItem)
                {
                    var color = this._getColorProvider()._colorWithValue(_DataValueTypeUtility._fromStringOrNull((item as _CustomItemizedValuePointLegendItem).key));

                    if (color == null)
                    {
                       color = this.__nextColor(plotAreaView);
                    }
                    (item as _CustomItemizedValuePointLegendItem)._updateColor(color);
                }
                else
                {
                    item._updateColor(this.__nextColor(plotAreaView));
                }
            }
        }

        private IColor __nextColor(IPlotAreaView plotAreaView)
        {
            return this._getColorIterator(plotAreaView)._next(true);
        }
    }
}
