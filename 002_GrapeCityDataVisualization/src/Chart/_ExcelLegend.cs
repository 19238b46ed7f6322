/*
 * Builds the items of value legends for Excel-style charts. The builder class picks an initializer
 * from the type of the legend model. Each initializer's _setUp collects the plot area's active
 * point views, groups them by a key and creates one legend item the first time each key appears.
 * Cartesian points are keyed by their series index, so a series yields one item; other points are
 * keyed by their legend value. The key-to-points lists are stored in the legend's
 * _dataPointKeysMap, and the items are pushed to its __items in order of first appearance.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Interop;
using GrapeCity.DataVisualization.Data;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelLegendInitializer : _ValueLegendInitializer
    {
        public _ExcelLegendInitializer(_ValueDataPointItemizedLegendDataModel legend, IAggregateFieldEncodingLegendDefinition definition)
            : base(legend, definition)
        {

        }

        /// <summary>
        /// Every point of a cartesian series maps to the same key, so the series gets a single
        /// legend entry.
        /// </summary>
        protected DataValueType _buildLegendKey(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            if (pointView is ICartesianPointView)
            {
                return (pointView as ICartesianPointView)._getCartesianSeriesView()._getCartesianSeriesDataModel()._index();
            }
            return _buildLegendValue(pointView, definition);
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var options = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // The default legend data-points policy is chosen from the plot's plugin options and
            // plugin collection; the order of its point views fixes the order of the items.
            var activeDataPoints = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, options, pluginCollection)._getPointViews(plotAreaView, _legend);

            // When no formatter is found, labels fall back to the value's toString.
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);

            var legendItemsValueList = new List<_ItemizedValuePointLegendItem>();

            foreach (var dataPoint in activeDataPoints)
            {
                // Empty models are skipped, so they never create an item or join a group.
                if (dataPoint._isEmptyModel())
                    continue;
                var legendKey = _buildLegendKey(dataPoint, this._definition);
                var dataPointsByKey = _legend._dataPointKeysMap._get(legendKey);
                // Only the first point seen for a key creates the item and registers the list;
                // later points with that key just join the list. For a cartesian series, the label
                // therefore comes from its first non-empty point.
                if (dataPointsByKey == null)
                {
                    dataPointsByKey = new List<IPointView>();

                    var legendValue = _buildLegendValue(dataPoint, this._definition);

                    var legendText = stringFormatting != null ? stringFormatting.format(this._definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (object)legendValue) : legendValue.toString();
                    var itemValue = new _ItemizedValuePointLegendItem(_legend, legendText, legendKey, legendValue, stringFormatting);
                    legendItemsValueList.push(itemValue);
                    _legend._dataPointKeysMap._set(legendKey, dataPointsByKey);
                }
                dataPointsByKey.push(dataPoint);
            }
            _legend.__items.push(legendItemsValueList.toArray());
        }
    }

    /// <summary>
    /// Plugin named "Excel" that maps a legend data model to the matching Excel initializer.
    /// </summary>
    public class _ExcelLegendInitializerBuilder : ILegendInitializerBuilder
    {
        public static readonly _ExcelLegendInitializerBuilder _defaultPlugin = new _ExcelLegendInitializerBuilder();
        public _ExcelLegendInitializerBuilder()
        {
            this.name = "Excel";
            this.type = "";
            this.priority = 0;
        }

        /// <summary>
        /// A single itemized value legend with an aggregate-field definition gets
        /// _ExcelLegendInitializer, and a merged value legend gets
        /// _ExcelMergedValueLegendInitializer with its definitions as a list; any other model
        /// yields null.
        /// </summary>
        public ILegendInitializer _buildLegendInitializer(ILegendDataModel legend)
        {
            if (legend is ISingleLegendDataModel)
            {
                var singleLegend = legend as ISingleLegendDataModel;
                var definition = singleLegend._getDefinition();
                if (singleLegend is _ValueDataPointItemizedLegendDataModel)
                {
                    if (definition is IAggregateFieldEncodingLegendDefinition)
                    {
                        return new _ExcelLegendInitializer(singleLegend as _ValueDataPointItemizedLegendDataModel, definition as IAggregateFieldEncodingLegendDefinition);
                    }
                }
            }
            else if (legend is IMergedLegendDataModel)
            {
                if (legend is _MergedValueLegendDataModel)
                {
                    var definitions = (legend as _MergedValueLegendDataModel)._definitions.asArray<IAggregateFieldEncodingLegendDefinition>();
                    return new _ExcelMergedValueLegendInitializer(legend as _MergedValueLegendDataModel, definitions);
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Answers only for the builder and plugin interfaces; any other name yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendInitializerBuilder" || name == "IPlugin")
            {
                return this;
            }
            return null;
        }
    }

    /// <summary>
    /// Applies the same grouping as _ExcelLegendInitializer, but over every definition merged into
    /// one legend.
    /// </summary>
    public class _ExcelMergedValueLegendInitializer : _MergedValueLegendInitializer
    {
        public _ExcelMergedValueLegendInitializer(_MergedValueLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition)
            : base(legend, definition)
        {
        }

        protected DataValueType _buildLegendKey(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            if (pointView is ICartesianPointView)
            {
                return (pointView as ICartesianPointView)._getCartesianSeriesView()._getCartesianSeriesDataModel()._index();
            }

            return _buildLegendValue(pointView, definition);
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var options = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            var activeDataPoints = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_mergedLegend, options, pluginCollection)._getPointViews(plotAreaView, _mergedLegend);

            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, plotAreaView._getDefinition()._pluginCollection);

            var defintions = this._definitions;
            var legendItemsValueList = new List<_ItemizedValuePointLegendItem>();

            // Definitions form the outer loop, so all items from one definition come before those
            // from the next; within a definition, points keep the policy's order.
            foreach (var definition in defintions)
            {
                foreach (var dataPoint in activeDataPoints)
                {
                    if (dataPoint._isEmptyModel())
                        continue;
                    // Only points from the plot this definition belongs to are grouped under it.
                    if (dataPoint._getPlotDefinition() != definition._getPlotDefinition())
                        continue;
                    var legendKey = _buildLegendKey(dataPoint, definition);
                    // The key map is shared across definitions, so a key already made under an
                    // earlier definition adds points to that existing item rather than creating a
                    // new one.
                    var dataPointsByKey = _mergedLegend._dataPointKeysMap._get(legendKey);
                    if (dataPointsByKey == null)
                    {
                        dataPointsByKey = new List<IPointView>();

                        var legendValue = _buildLegendValue(dataPoint, definition);

                        var legendText = stringFormatting != null ? stringFormatting.format(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (object)legendValue) : legendValue.toString();
                        var itemValue = new _ItemizedValuePointLegendItem(_mergedLegend, legendText, legendKey, legendValue, stringFormatting);
                        legendItemsValueList.push(itemValue);
                        _mergedLegend._dataPointKeysMap._set(legendKey, dataPointsByKey);
                    }
                    dataPointsByKey.push(dataPoint);
                }
            }
            // All items go in as one batch after every definition has been processed.
            _mergedLegend.__items.push(legendItemsValueList.toArray());
        }
    }
}
