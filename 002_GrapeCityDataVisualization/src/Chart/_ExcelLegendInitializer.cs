/*
 * Builds Excel-style value legend items, one for each distinct legend key. _setUp collects point
 * views through the legend data points policy and computes a key for each point. It groups the
 * points under that key in the legend's _dataPointKeysMap. The first point seen with a new key
 * also creates a legend item whose text is its formatted value. All new items are appended to the
 * legend after the loop.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelLegendInitializer : _ValueLegendInitializer
    {
        public _ExcelLegendInitializer(_ValueDataPointItemizedLegendDataModel legend, IAggregateFieldEncodingLegendDefinition definition) : base(legend, definition)
        {
        }
        /// <summary>
        /// For cartesian points the key is the series index as a double, so every point of one
        /// series shares a legend entry; other points use their legend value as the key.
        /// </summary>
        protected DataValueType _buildLegendKey(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            if (pointView is ICartesianPointView)
                return ((DataValueType)(double)((ICartesianPointView)pointView)._getCartesianSeriesView()._getCartesianSeriesDataModel()._index());
            else
                return _buildLegendValue(pointView, definition);
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            // Assigned only when a new key is met, so each item takes the value of the first point
            // with its key.
            DataValueType value = default;
            List<IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            List<IPointView> pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._legend, plugins, pluginCollection)._getPointViews(plotAreaView, _legend);
            IStringFormatting stringFormat = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);
            List<_ItemizedValuePointLegendItem> items = new List<_ItemizedValuePointLegendItem>();
            foreach (IPointView pointView in pointViews)
            {
                // Points with an empty model are skipped and never enter the key map.
                if (!pointView._isEmptyModel())
                {
                    DataValueType key = this._buildLegendKey(pointView, this._definition);
                    List<IPointView> pointVs = _legend._dataPointKeysMap._get(key);
                    // A null lookup means the key is new. Example: points from series 0, 0 and 1
                    // give keys 0, 0, 1, so they produce two items, the first grouping two points.
                    if (pointVs == null)
                    {
                        pointVs = new List<IPointView>();
                        value = this._buildLegendValue(pointView, this._definition);
                        // Without a string formatter the text falls back to value.toString().
                        string text = stringFormat != null ? stringFormat.format(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, value, null) : value.toString();
                        _ItemizedValuePointLegendItem item = new _ItemizedValuePointLegendItem(_legend, text, key, value, stringFormat);
                        ArrayExtension.push(items, item);
                        _legend._dataPointKeysMap._set(key, pointVs);
                    }
                    ArrayExtension.push(pointVs, pointView);
                }
            }
            // Items are added in one push after the loop, ordered by when each key first appeared.
            ArrayExtension.push(this._legend.__items, items.toArray());
        }
    }
}
