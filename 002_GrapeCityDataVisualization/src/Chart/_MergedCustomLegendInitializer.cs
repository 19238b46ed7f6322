/*
 * Builds and colors the items of a merged custom legend. _setUp makes one item per configured
 * custom legend item, each with a rule built from its rule type. It then gives every point view
 * from the data-points policy to the highest-priority rule that accepts it, recording the point
 * under that item's key in the merged legend's shared map. _apply colors the items only for a
 * color legend, then runs the adopter step.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedCustomLegendInitializer : _MergedItemizedLegendInitializer<_MergedCustomLegendDataModel, ICustomEncodingLegendDefinition, _CustomItemizedValuePointLegendItem>
    {
        public _MergedCustomLegendInitializer(_MergedCustomLegendDataModel legend, List<ICustomEncodingLegendDefinition> definition) : base(legend,definition)
        {

        }

        /// <summary>
        /// The key joins title and rule type with a dash, so title "High" with type "range" gives
        /// "High-range".
        /// </summary>
        private string _itemKey(string title, string type)
        {
            return title + "-" + type;
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // Only the first definition is read, and its plugin collection also feeds the string
            // formatter shared by every item.
            var def = _definitions[0];
            var items = def._getCustomLegendEncodingDefinition()._getCustomLegendItems();
            var stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, def._pluginCollection);

	        var listItem = new List<_CustomItemizedValuePointLegendItem>();
	        
            foreach (var item in items)
            {
                string key = this._itemKey(item.title, item.ruleType);
                var rule = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(def._getPlotDefinition(), item.ruleType, plugins, pluginCollection);

                var legendItem = new _CustomItemizedValuePointLegendItem(this._mergedLegend, item.title, rule, key, stringFormating);
	            listItem.push(legendItem);
            }
	       
	        var points = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._mergedLegend, plugins, pluginCollection)._getPointViews(plotAreaView,this._mergedLegend);
            
            // Sorting a copy orders rules by descending priority, so of priorities 1 and 5 the
            // rule with 5 is tested first, while listItem keeps configuration order for the stored
            // items.
            var sortedListItem = listItem.slice().sort((a, b) => b.rule.rulePriority - a.rule.rulePriority);

		    foreach(var point in points)
            {
                // The break sends each point to the first matching rule only, and a point that no
                // rule accepts is left out of the map.
                foreach (var item in sortedListItem)
                {
                    if(item.rule.conformity(point))
                    {
                        var dataKey = item._dataPointKey();
                        var list = this._mergedLegend._dataPointKeysMap._get(dataKey);

                        // The list for a key is created on first use, so later points with the
                        // same key append to it.
                        if (list==null)
                        {
                            list = new List<IPointView>();
                            this._mergedLegend._dataPointKeysMap._set(dataKey, list);
                        }
                        
                        list.push(point);
                        break;
                    }
                }
            }

            this._mergedLegend.__items.push(listItem.toArray());

        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            if(_LegendUtility._isType(this._mergedLegend, LegendType.Color))
            {
                this._applyColor(plotAreaView);
            }
            this._adopterApply(plotAreaView);
        }

        private void _applyColor(IPlotAreaView a)
        {
            // Items are sorted first, so any fallback colors drawn from the iterator follow the
            // sorted order.
            this._sortItems();
            foreach (var item in this._mergedLegend.__items)
            {
                // A color found for the item's key wins, and the iterator is used only when the
                // provider returns none.
                var color = this._getColorProvider()._colorWithValue(_DataValueTypeUtility._fromStringOrNull(item.key));
                if (color == null)
                {
                    color = this._absoluteNextColor(a);
                }
                item._updateColor(color);
            }
        }

        private IColor _absoluteNextColor(IPlotAreaView a)
        {
            return this._getColorIterator(a)._next(true);
        }
    }
}
