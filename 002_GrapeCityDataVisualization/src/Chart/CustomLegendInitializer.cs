/*
 * Builds the entries of a custom-encoding legend and assigns plot points to them. Set-up turns
 * each configured item into a legend item whose rule comes from the built-in rule builders. It
 * then walks the points picked by the data-points policy and files each point under the key of the
 * first item whose rule accepts it, in the legend's key-to-points map. For color legends, apply
 * first sorts and colors the items, then runs the adopter.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class CustomLegendInitializer : _ItemizedLegendInitializer<_CustomValueDataPointItemizedLegendDataModel, ICustomEncodingLegendDefinition>
    {
        public CustomLegendInitializer(_CustomValueDataPointItemizedLegendDataModel legend, ICustomEncodingLegendDefinition definition)
            : base(legend, definition)
        { 
        }
        /// <summary>
        /// Joins the title and the rule type with "#", so title "Sales" and rule type "max" give
        /// "Sales#max"; this is the key the color provider is asked about in _setDefaultItemsColor.
        /// </summary>
        private string _key(string title, string ruleType)
        {
            return title+"#"+ruleType;
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var _plotAreaOptionPlugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var _pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            var items = _definition._getCustomLegendEncodingDefinition()._getCustomLegendItems();

            var stringFormat = _BuildInStringFormatBuilderCollection
                ._defaultBuildInstringFormatBuilders()
                ._stringFormating(null, _definition._pluginCollection);
            var valuesNameItems = new List<_CustomItemizedValuePointLegendItem>();
            foreach (var item in items)
            {
                // Each item's rule is resolved from its rule type, the plot definition and both
                // plugin sources.
                var rule = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(_definition._getPlotDefinition(), item.ruleType, _plotAreaOptionPlugins, _pluginCollection);
                var itemizedValuePointLegendItem = new _CustomItemizedValuePointLegendItem(_legend, item.title, rule, _key(item.title, item.ruleType), stringFormat);
                valuesNameItems.push(itemizedValuePointLegendItem);
            }
            foreach (var p in _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, _plotAreaOptionPlugins, _pluginCollection)._getPointViews(plotAreaView, _legend))
            {
                foreach (var item in valuesNameItems)
                {
                    // Items are tried in their configured order, and the break below stops at the
                    // first match, so a point that satisfies two rules is counted only under the
                    // earlier item.
                    if (item.rule.conformity(p))
                    {
                        var dataPointKey = item._dataPointKey();
                        var dataPointKeys = _legend._dataPointKeysMap._get(dataPointKey);
                        // The list for a key is created only when a point first matches, so an
                        // item that matches no point has no entry in the map.
                        if (dataPointKeys == null)
                        {
                            dataPointKeys = new List<IPointView>();
                            _legend._dataPointKeysMap._set(dataPointKey, dataPointKeys);
                        }
                        dataPointKeys.push(p);
                        break;
                    }
                }
            }
            _legend.__items.push(valuesNameItems.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            if (_LegendUtility._isType(_legend, LegendType.Color))
            { 
                _setDefaultItemsColor(plotAreaView);
            } 

            _adopterApply(plotAreaView);
        }
        private void _setDefaultItemsColor(IPlotAreaView plotAreaView)
        {
            // Sorting comes first because the color iterator hands out colors in call order, so
            // the sorted order decides which item gets which default color.
            _sortItems();
            foreach (var o in _legend.__items)
            {
                if (o is _CustomItemizedValuePointLegendItem)
                {
                    // A color registered for the item's key wins; only when there is none does the
                    // item take the next color from the iterator.
                    var color = _getColorProvider()._colorWithValue((o as _CustomItemizedValuePointLegendItem).key);
                    if (color == null) { 
                        color = _getDefaultItemColor(plotAreaView);
                    }
                        (o as _CustomItemizedValuePointLegendItem)._updateColor(color);
                }
                else
                {
                    // Items of any other kind always take the next iterator color.
                    o._updateColor(_getDefaultItemColor(plotAreaView));
                }
            }
        }
        private IColor _getDefaultItemColor(IPlotAreaView plotAreaView)
        {
            return _getColorIterator(plotAreaView)._next(true);
        }
    }
}
