/*
 * Fills a merged value legend with items, grouping the plot area's legend data points by key.
 * _setUp takes points from the default data-points policy and a string formatter from the plot
 * area's plugins, then visits each definition with each non-empty point whose plot definition
 * matches it. The first point seen with a key creates an item with formatted text and stores an
 * empty point list under that key in the merged legend's map. Every matching point is then
 * appended to its key's list, and the new items are added to the legend's items at the end.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExcelMergedValueLegendInitializer : _MergedValueLegendInitializer
	{
		public _ExcelMergedValueLegendInitializer(_MergedValueLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition)
			:base( legend, definition)
		{

		}
		protected DataValueType _buildLegendKey(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
		{
			if((pointView is ICartesianPointView))
			{
				// Cartesian points are keyed by their series index, so all points of one series
				// share one legend item; other points use their legend value as the key.
				return (double)(pointView as ICartesianPointView)._getCartesianSeriesView()._getCartesianSeriesDataModel()._index();
			}
			return _buildLegendValue(pointView, definition);
		}
		protected override void _setUp(IPlotAreaView plotAreaView)
		{
			var plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
			var pluginConfigCollection = plotAreaView._getDefinition()._pluginCollection;
			var dataPoints = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_mergedLegend,plugins,pluginConfigCollection)._getPointViews(plotAreaView, _mergedLegend);
			var stringFormating = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);

			var filteredDefinitions = _definitions;
			var itemsAdd = new List<_ItemizedValuePointLegendItem>();
			foreach (var def in filteredDefinitions)
			{
				foreach (var view in dataPoints)
				{
					if (!view._isEmptyModel() && view._getPlotView()._getDefinition() == ((ILegendDefinition)def)._getPlotDefinition())
					{
						var legendkey = _buildLegendKey(view, def);
                        // The key map belongs to the merged legend, so a key created for an
                        // earlier definition adds no second item for a later one.
                        var pointViews = _mergedLegend._dataPointKeysMap._get(legendkey);
						if (pointViews == null)
						{
							pointViews = new List<IPointView>();
							var legendValue = _buildLegendValue(view, def);

							// Without a formatter the item text is the value's plain string form.
							var itemText = stringFormating != null ? stringFormating.format(def._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, legendValue, null) : legendValue.toString();
							var item = new _ItemizedValuePointLegendItem(_mergedLegend, itemText, legendkey, legendValue, stringFormating);
							itemsAdd.push(item);

							_mergedLegend._dataPointKeysMap._set(legendkey, pointViews);
						}
						pointViews.push(view);
					}
				}
			}
			_mergedLegend.__items.push(itemsAdd.toArray());
		}
	}
}
