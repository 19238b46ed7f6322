/*
 * Builds and colors the entries of an itemized legend, keyed by a series' value definition plus
 * the text of each point's first legend data field. Setup walks the Cartesian plot views that
 * share the legend's plot definition, down through group and series views to each point. It
 * creates one legend item per distinct key and records each point under that key in the legend's
 * key map. Apply then sorts the items, groups them by values-name text, and tints each group from
 * one base color.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _ValuesNameLegendInitializer : _ItemizedLegendInitializer<_ValuesNameDataPointItemizedLegendDataModel, IValuesNameEncodingLegendDefinition> {
        public _ValuesNameLegendInitializer(_ValuesNameDataPointItemizedLegendDataModel legend, IValuesNameEncodingLegendDefinition definition) : base(legend, definition) {
        }
        /// <summary>
        /// New items are collected locally and pushed to the legend in one step at the end. The
        /// formatter is resolved once here and shared by every new item.
        /// </summary>
        protected override void _setUp(IPlotAreaView plotAreaView) {
            var definition = _definition;
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            var items = new List<_ItemizedValuesNameLegendItem>();
            foreach (var xyPlotView in _getXYPlotViews(plotAreaView, definition)) {
                if (xyPlotView == null || definition == null) {
                    continue;
                }
                xyPlotView._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) => {
                    groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) => {
                        var valueDefinition = seriesView.valueDefinition;
                        foreach (var pointView in seriesView._getCartesianPointViews()) {
                            // An empty point never creates an item. It joins the list stored under
                            // the null-values-name key, and only if an earlier point of the same
                            // value definition already created that list.
                            if (pointView._isEmptyModel()) {
                                var emptyPointViews = _legend._dataPointKeysMap._get(_ItemizedValuesNameLegendItem._generateKey(valueDefinition, null));
                                if (emptyPointViews != null) {
                                    emptyPointViews.push(pointView);
                                }
                                continue;
                            }
                            DataValueType valuesNameValue = null;
                            string valuesName = null;
                            // With no data field, valuesName stays null, so all points of a series
                            // share one key and one item. Otherwise the first field's raw value,
                            // taken with no aggregation, is turned into text by string
                            // concatenation.
                            if (definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0) {
                                valuesNameValue = pointView._getAggregateValue(definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions[0], Aggregate.None);
                                valuesName = "" + valuesNameValue;
                            }
                            var key = _ItemizedValuesNameLegendItem._generateKey(valueDefinition, valuesName);
                            var pointViews = _legend._dataPointKeysMap._get(key);
                            // The first point seen for a key creates both the map entry and the
                            // legend item. Later points with the same key only join the existing
                            // list, so duplicate values yield one item.
                            if (pointViews == null) {
                                pointViews = new List<IPointView>();
                                _legend._dataPointKeysMap._set(key, pointViews);
                                // The format comes from this first point's value and serves the
                                // whole item.
                                var format = this._getDataFieldFormat(valuesNameValue, definition);
                                var item = new _ItemizedValuesNameLegendItem(
                                    _legend,
                                    valueDefinition,
                                    valuesName,
                                    format,
                                    stringFormatting
                                );
                                items.push(item);
                            }
                            pointViews.push(pointView);
                        }
                    }, null);
                }, null);
            }
            _legend.__items.push(items.toArray());
        }
        /// <summary>
        /// Sorting must run before coloring because each item's tint depends on its position within
        /// its group.
        /// </summary>
        protected override void _apply(IPlotAreaView plotAreaView) {
            _sortItems();
            _updateItemsColor(plotAreaView);
            _adopterApply(plotAreaView);
        }
        /// <summary>
        /// Keeps only Cartesian plot views whose plot definition is the same reference as the
        /// legend's, in plot order.
        /// </summary>
        private List<ICartesianPlotView> _getXYPlotViews(IPlotAreaView plotAreaView, ILegendDefinition legendDefinition) {
            ICartesianPlotView xyPlotView = null;
            var XYPlotViews = new List<ICartesianPlotView>();
            foreach (var pViewElement in plotAreaView._getPlotViews()) {
                if (!(pViewElement is ICartesianPlotView)) {
                    continue;
                }
                xyPlotView = pViewElement as ICartesianPlotView;
                if (xyPlotView._getPlotDefinition() != legendDefinition._getPlotDefinition()) {
                    continue;
                }
                XYPlotViews.push(xyPlotView);
            }
            return XYPlotViews;
        }
        /// <summary>
        /// Returns null when the encoding has no data field. Otherwise it formats the value with
        /// the first field's format string.
        /// </summary>
        private string _getDataFieldFormat(DataValueType value, IValuesNameEncodingLegendDefinition definition) {
            if (definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions.Count > 0) {
                var format = definition._getValuesNameLegendEncodingDefinition()._dataFieldDefinitions[0]._format;
                return this._getFormatString(value, format);
            }
            return null;
        }
        private string _getFormatString(DataValueType valueType, string format) {
            // Without an explicit format, a number or date value gets the formatter's default for
            // that type, and any other value is formatted with a null format. Returns null when no
            // formatter is available.
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            if (stringFormatting != null) {
                if (format == null) {
                    if (_DataValueTypeUtility._isNumber(valueType)) {
                        format = stringFormatting.defaultFormat(DataType.Number, false);
                    } else if (_DataValueTypeUtility._isDate(valueType)) {
                        format = stringFormatting.defaultFormat(DataType.Date, false);
                    }
                }
                return stringFormatting.format(format, valueType, null);
            }
            return null;
        }
        /// <summary>
        /// Each non-empty group takes one base color from the plot area's color iterator, so the
        /// iterator advances once per group. Items are tinted by index/count, so a group of 4 gets
        /// tints 0, 0.25, 0.5 and 0.75.
        /// </summary>
        private void _updateItemsColor(IPlotAreaView plotAreaView) {
            var items = _getItems();
            foreach (var itemsItem in items) {
                if (itemsItem.Count > 0) {
                    var color = _getFillColor(plotAreaView);
                    var length = itemsItem.Count;
                    for (var index = 0; index < length; index++) {
                        itemsItem.@get(index)._updateColor(_getItemColor(color, (double)index, length));
                    }
                }
            }
        }
        /// <summary>
        /// Groups items by values-name text in order of first appearance. An item whose _key() is
        /// null gets a group of its own.
        /// </summary>
        private List<List<_ItemizedValuesNameLegendItem>> _getItems() {
            var keys = new Dictionary<string, List<_ItemizedValuesNameLegendItem>>();
            var result = new List<List<_ItemizedValuesNameLegendItem>>();
            foreach (var _item in _legend.__items) {
                var item = (_ItemizedValuesNameLegendItem)_item;
                var key = item._key();
                if (key == null) {
                    result.push(new List<_ItemizedValuesNameLegendItem>() { item });
                    continue;
                }
                var valuesName = item._valuesName();
                if (keys.@get(valuesName) == null) {
                    keys.@set(valuesName, new List<_ItemizedValuesNameLegendItem>());
                    result.push(keys.@get(valuesName));
                }
                keys.@get(valuesName).push(item);
            }
            return result;
        }
        private IColor _getFillColor(IPlotAreaView plotAreaView) {
            return _getColorIterator(plotAreaView)._next(true);
        }

        /// <summary>
        /// Falls back to the base color when the tint helper returns null.
        /// </summary>
        private IColor _getItemColor(IColor baseFillColor, double index, double seriesCount) {
            var fillColor = _ColorUtility._buildColorByTint(baseFillColor, index / seriesCount);
            if (fillColor != null) {
                return fillColor;
            }
            return baseFillColor;
        }
    }
}
