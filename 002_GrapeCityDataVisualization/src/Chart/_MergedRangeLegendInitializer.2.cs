/*
 * Splits a numeric legend into value ranges and groups chart points under them. _setUp gathers the
 * legend's point views and scans the aggregate values of points from the first definition's plot
 * for a minimum and maximum. CreateRangeItems then builds range items in one of three ways: custom
 * option ranges, bin steps or generated ticks. Each point is filed under the key of the range that
 * holds its value. _apply later sizes, sorts and colours the items that _setUp pushed into the
 * merged legend.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart {
    public class _MergedRangeLegendInitializer : _MergedItemizedLegendInitializer<_MergedRangeLegendDataModel, IAggregateFieldEncodingLegendDefinition, _ItemizedRangePointLegendItem> {
        public _MergedRangeLegendInitializer(_MergedRangeLegendDataModel legend, List<IAggregateFieldEncodingLegendDefinition> definition) : base(legend, definition) {
        }
        /// <summary>
        /// Reads the point's aggregate for the legend's field, using the aggregate kind stored on
        /// the definition.
        /// </summary>
        private double? GetAggregateValue(IPointView point, IAggregateFieldEncodingLegendDefinition definition) {
            return (double?) point._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._getDataField(), (Aggregate) definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }
        protected override void _setUp(IPlotAreaView plotAreaView) {
            List<IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // The built-in data-points policy decides which point views the legend covers, given
            // the plot area's plugin options.
            List<IPointView> pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._mergedLegend, plugins, pluginCollection)._getPointViews(plotAreaView, this._mergedLegend);
            // Only the first definition is used, both for the value scan and for every range and
            // title built later.
            var definition = this._definitions.get(0);
            var plotDefinition = definition._getPlotDefinition();
            double? min = null as double?;
            double? max = null as double?;
            foreach (IPointView item in pointViews) {
                if (item._getPlotView()._getDefinition() == plotDefinition) {
                    double? value = this.GetAggregateValue(item, definition);
                    // Null and NaN values are skipped, so a plot with no numeric values leaves min
                    // and max null and gets no range items.
                    if (value != null && !Functions.isNaN(value)) {
                        if ((max == null || Functions.isNaN(max)) || max < (double) value) {
                            max = value;
                        }
                        // min is replaced when it is still null or NaN, or when it is greater than
                        // the value; otherwise the loop moves on.
                        if (min != null && !Functions.isNaN(min) && !(min > (double) value)) {
                            continue;
                        }
                        min = value;
                    }
                }
            }
            List<_ItemizedRangePointLegendItem> items = this.CreateRangeItems(min, max);
            foreach (IPointView pointView in pointViews) {
                double? pointValue = this.GetAggregateValue(pointView, definition);
                if (pointValue != null && !Functions.isNaN(pointValue)) {
                    for (int i = 0; i<items.Count; i++) {
                        _ItemizedRangePointLegendItem rangeItem = items.get(i);
                        // Ranges are half-open [start, end), except the last, which is closed so
                        // the maximum value still lands in it. For ranges [0,10] and [10,20], a
                        // value of 10 goes to the second and 20 goes to the last.
                        if (rangeItem.start <= (double) pointValue && ((i == items.Count - 1) ? ((double) pointValue <= rangeItem.end) : ((double) pointValue <  rangeItem.end))) {
                            DataValueType key = rangeItem._dataPointKey();
                            List<IPointView> keyPoints = this._mergedLegend._dataPointKeysMap._get(key);
                            if (keyPoints == null) {
                                keyPoints = new List<IPointView>();
                                this._mergedLegend._dataPointKeysMap._set(key, keyPoints);
                            }
                            keyPoints.push(pointView);
                            // Each point is filed under at most one range, the first that matches.
                            break;
                        }
                    }
                }
            }
            this._mergedLegend.__items.push(items.toArray());
        }
        protected override void _apply(IPlotAreaView plotAreaView) {
            // Sizes are set before sorting, so they follow the order in which the ranges were
            // built.
            if (_LegendUtility._isType(this._mergedLegend, LegendType.colorAxis)) {
                this._applySize();
            }
            this._sortItems();
            if (!_LegendUtility._isType(this._mergedLegend, LegendType.histogram)) {
                this.UpdateItemColors(plotAreaView);
            }
            this._adopterApply(plotAreaView);
        }
        private List<_ItemizedRangePointLegendItem> CreateRangeItems(double? min, double? max) {
            ILegendOption option = this._mergedLegend._getOption();
            // Either bound being null means no numeric value was found, and the legend gets no
            // ranges.
            if (min == null || (max == null)) {
                return new List<_ItemizedRangePointLegendItem>();
            }
            double minValue = _Utility._toNonNullNumber(min, 0);
            double maxValue = _Utility._toNonNullNumber(max, 0);
            if (option != null) {
                // Ranges given in the legend option take precedence over bin steps and generated
                // ticks.
                if (option.ranges != null && (option.ranges.Count>  0)) {
                    return this.CreateCustomRangeItems(minValue, maxValue, option.ranges);
                }
            }
            IAggregateFieldEncodingLegendDefinition definition = this._definitions.get(0);
            if (definition is IAggregateBinFieldEncodingLegendDefinition) {
                List<double> steps = ((( definition as IAggregateBinFieldEncodingLegendDefinition)._getAggregateBinFieldLegendEncodingDefinition()._getBinFieldDefinition()._dataField).toSteps(minValue, maxValue));
                return this.CreateBinRangeItems(minValue, maxValue, steps);
            }
            return this.CreateTickRangeItems(minValue, maxValue);
        }
        private List<_ItemizedRangePointLegendItem> CreateCustomRangeItems(double min, double max, List<ILegendRangeOption> ranges) {
            List<_ItemizedRangePointLegendItem> items = new List<_ItemizedRangePointLegendItem>();
            // Null entries are dropped. The rest are sorted by ascending `to`, and ranges with no
            // `to` (open-ended) go last.
            List<ILegendRangeOption> sorted = new List<ILegendRangeOption>().concat(ranges).filter((ILegendRangeOption option) => {
                return option != null;
            }).sort((ILegendRangeOption left, ILegendRangeOption right) => {
                if (left.to == null) {
                    return 1;
                }
                if (right.to == null) {
                    return -1;
                }
                if (left.to > right.to) {
                    return 1;
                }
                if (left.to < right.to) {
                    return -1;
                }
                return 0;
            });
            double start = min;
            double index = 0;
            // Each bounded range runs from the previous end to its own `to`, and an open-ended
            // range runs up to max. With min 5, max 40 and ranges to 10, to 20 and open, the items
            // are [5,10], [10,20] and [20,40].
            foreach (ILegendRangeOption range in sorted) {
                if (range.to != null) {
                    // Ranges ending at or below min are skipped. Once start has passed max, later
                    // bounded ranges add nothing.
                    if (range.to <= min || (start > max)) {
                        continue;
                    }
                    items.push(this.CreateItem(range.title, start, (double) range.to, index = index + 1));
                    start = (double) range.to;
                }
                else {
                    if (start < max) {
                        items.push(this.CreateItem(range.title, start, max, index = index + 1));
                        start = max;
                    } else {
                        // An open-ended range that arrives after max is reached is dropped. If no
                        // item exists yet, it still yields a zero-width [start, max] item, so the
                        // legend is not empty.
                        if ((items.Count != 0)) {
                            break;
                        }
                        items.push(this.CreateItem(range.title, start, max, index = index + 1));
                        start = max;
                    }
                }
            }
            // Values above the last custom bound get an untitled tail range up to max, whose title
            // is then built from the numbers.
            if (start < max) {
                items.push(this.CreateItem(null as string, start, max, index = index + 1));
            }
            return items;
        }
        private List<_ItemizedRangePointLegendItem> CreateBinRangeItems(double min, double max, List<double> steps) {
            List<_ItemizedRangePointLegendItem> items = new List<_ItemizedRangePointLegendItem>();
            // The first range starts at whichever is lower, min or the first step. Steps at or
            // below the current start are skipped. With min 3, max 27 and steps 0, 10, 20, the
            // items are [0,10] and [10,20], plus the tail [20,27].
            double start = TypeScript.Math.min(min, steps.get(0));
            double index = 0;
            foreach (double step in steps) {
                if (step>  start) {
                    items.push(this.CreateItem(null as string, start, step, index = index + 1));
                    start = step;
                }
            }
            if (start<  max) {
                items.push(this.CreateItem(null as string, start, max, index = index + 1));
            }
            return items;
        }
        private List<_ItemizedRangePointLegendItem> CreateTickRangeItems(double min, double max) {
            List<double> ticks;
            double index;
            double start;
            int i;
            List<_ItemizedRangePointLegendItem> items = new List<_ItemizedRangePointLegendItem>();
            // Consecutive generated ticks become the range bounds. Ticks 0, 10, 20 give [0,10] and
            // [10,20].
            _NumberTicksGenerator generator = new _NumberTicksGenerator(min, max, 32);
            ticks = generator._ticks();
            if (ticks.Count > 0) {
                index = 0;
                start = ticks.get(0);
                // A single tick yields one zero-width range [t, t].
                if (ticks.Count <= 1) {
                    items.push(this.CreateItem(null as string, start, start, index = index + 1));
                } else {
                    for (i = 1; i<ticks.Count; i = i + 1) {
                        double tick = ticks.get(i);
                        items.push(this.CreateItem(null as string, start, tick, index = index + 1));
                        start = tick;
                    }
                }
            }
            return items;
        }
        private _ItemizedRangePointLegendItem CreateItem(string title, double start, double end, double index) {
            IAggregateFieldEncodingLegendDefinition definition = this._definitions.get(0);
            var formatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, this._definitions.get(0)._pluginCollection);
            // Without a title, the range is named "start–end" using the field's format when a
            // formatter is available, or plain number text otherwise.
            if ((title == null)) {
                if (formatting != null) {
                    title = formatting.format(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (DataValueType) start, null) + "–" + formatting.format(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (DataValueType) end, null);
                }
                else {
                    title = NumberExtension.toString(start) + "–" + NumberExtension.toString(end);
                }
            }
            // The formatter also goes to the item, which may be null when no string format builder
            // applies.
            return new _ItemizedRangePointLegendItem(this._mergedLegend, title, (double) start, (double) end, (double) index, formatting);
        }
        public void _applySize() {
            List<_ItemizedRangePointLegendItem> items = this._mergedLegend.__items;
            for (var i = 0; i<items.Count; i++) {
                // Sizes run 1, 2, 3… in the current list order.
                items.get(i)._size = i + 1;
            }
        }
        private void UpdateItemColors(IPlotAreaView plotAreaView) {
            foreach (_ItemizedRangePointLegendItem item in this._mergedLegend.__items) {
                // Colours are drawn in list order from the plot area's colour iterator, so each
                // item takes the next colour after the previous one.
                item._updateColor(this.GetNextColor(plotAreaView));
            }
        }
        private IColor GetNextColor(IPlotAreaView plotAreaView) {
            return this._getColorIterator(plotAreaView)._next(true);
        }
    }
}
