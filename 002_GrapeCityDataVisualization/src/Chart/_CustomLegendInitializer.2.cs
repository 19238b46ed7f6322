/*
 * Builds a custom itemized legend from its item definitions and then colors it. Setup creates one
 * item per definition, each pairing a title with a rule chosen by its rule type and a shared value
 * formatter. It then files each plot point under the key of the first item, in rule priority
 * order, whose rule the point satisfies. The apply step works on the items that setup added, and
 * for one legend type it assigns their colors before the adopter step runs.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
namespace GrapeCity.DataVisualization.Chart
{
 public class _CustomLegendInitializer : _ItemizedLegendInitializer<_CustomValueDataPointItemizedLegendDataModel, ICustomEncodingLegendDefinition>
 {
  public _CustomLegendInitializer(_CustomValueDataPointItemizedLegendDataModel legend, ICustomEncodingLegendDefinition definition) : base(legend, definition)
  {
  }
  string buildLegendName(string title,string ruleType)
  {
  return title + dq.j("",63559) + ruleType;
  }
  protected override void _setUp(IPlotAreaView plotAreaView)
  {
  var plugins = plotAreaView._getDefinition()._pluginCollection;
  var plotAreaPlugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
  string legendName;
  ICustomLegendItemRule rule;
  var legendItems = new List<_CustomItemizedValuePointLegendItem>();
  var customLegendItemDefinitions = _definition._getCustomLegendEncodingDefinition()._getCustomLegendItems();
  // One formatter is created before the loop and shared by all items.
  var formatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
  foreach (var item in customLegendItemDefinitions)
    {
  _CustomItemizedValuePointLegendItem legendItem;
    legendName = buildLegendName(item.title, item.ruleType);
    rule = _BuildInCustomLegendItemRuleBuilderCollection._defaultBuildInCustomLegendItemRuleBuilders()._rule(_definition._getPlotDefinition(), item.ruleType, plotAreaPlugins, plugins);
    legendItem = new _CustomItemizedValuePointLegendItem(_legend, item.title, rule, legendName, formatter);
    legendItems.push(legendItem);
    }
  var pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, plotAreaPlugins, plugins)._getPointViews(plotAreaView, _legend);
  // Sorts a copy with the highest rulePriority first. With priorities 1 and 5, a point meeting
  // both rules is filed only under the priority 5 item, while legendItems keeps its definition
  // order when it is added to the legend.
  var legendItemsSorted = legendItems.slice().sort((first, second) => second.rule.rulePriority - first.rule.rulePriority);
  foreach (var pointView in pointViews)
    {
    foreach (var legendItem in legendItemsSorted)
      {
      // A point that meets no rule is filed under no key.
      if (!legendItem.rule.conformity(pointView)) continue;
  var dataPointKey = legendItem._dataPointKey();
      var legendPointViewsDict = _legend._dataPointKeysMap._get(dataPointKey);
      // Each key's list is created on first use, so keys with no matching points get no entry.
      if (legendPointViewsDict == null)
        {
        legendPointViewsDict = new List<IPointView>();
        _legend._dataPointKeysMap._set(dataPointKey, legendPointViewsDict);
        }
      legendPointViewsDict.push(pointView);
      break;
      }
    }
  _legend.__items.push<ILegendItemDataModel>(legendItems.toArray());
  }
  protected override void _apply(IPlotAreaView plotAreaView)
  {
    if (_LegendUtility._isType(_legend, (GrapeCity.DataVisualization.Options.LegendType)dp.a(0)))
    {
    this.applyDiscreteColors(plotAreaView);
    }
    _adopterApply(plotAreaView);
  }
  void applyDiscreteColors(IPlotAreaView plotAreaView)
  {
    // Sorting first makes colors taken from the iterator follow the sorted item order.
    _sortItems();
    foreach (var item in _legend.__items)
    {
      if (item is _CustomItemizedValuePointLegendItem)
      {
      var legendItem = item as _CustomItemizedValuePointLegendItem;
      // A custom item first takes a color matched to its key value and falls back to the iterator
      // only when there is none. Other items always take the next iterator color.
      var color = _getColorProvider()._colorWithValue(_DataValueTypeUtility._fromStringOrNull(legendItem.key));
        if (color == null)
        {
          color = this.nextColor(plotAreaView);
        }
        (item as _CustomItemizedValuePointLegendItem)._updateColor(color);
        continue;
      }
      item._updateColor(this.nextColor(plotAreaView));
    }
  }
   IColor nextColor(IPlotAreaView plotAreaView)
  {
    return _getColorIterator(plotAreaView)._next(dp.a(1) != 0);
  }
 }
}
