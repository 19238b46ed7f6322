/*
 * Turns the aggregate values of a plot area's points into a legend of numeric ranges, then files
 * each point under the range that holds it. _setUp scans the points twice: once for the smallest
 * and largest usable values, once to place each point into one of the items built from those
 * bounds. The items come from configured ranges, the steps of a binned field, or generated ticks,
 * in that order of preference. _apply later sizes, sorts and colours the items in _legend.__items
 * that _setUp filled.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeLegendInitializer : _ItemizedLegendInitializer<_RangeDataPointItemizedLegendDataModel, IAggregateFieldEncodingLegendDefinition>
    {
        public _RangeLegendInitializer(_RangeDataPointItemizedLegendDataModel legend, IAggregateFieldEncodingLegendDefinition definition) : base(legend, definition)
        {
        }

        /// <summary>
        /// Reads the point's aggregate for the field and aggregate set in the legend definition.
        /// The result is null when the point has no such value.
        /// </summary>
        private double? _getRangeValue(IPointView point, IAggregateFieldEncodingLegendDefinition legendDefinition)
        {
            return (double?)point._getAggregateValue(legendDefinition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), legendDefinition._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }

        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pluginsOption = plotAreaView._getDefinition()._plotAreaOption.plugins;
            var pluginCollection = plotAreaView._getDefinition()._pluginCollection;

            // The points come from the default data-points policy for this legend, so the plugins
            // may decide which points take part.
            var points = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, pluginsOption, pluginCollection)._getPointViews(plotAreaView, _legend);

            double? firstValue = null;
            double? lastValue = null;

            // Finds the value range, skipping null and NaN values. For values 7, NaN, 3 and 12,
            // firstValue ends as 3 and lastValue as 12. If every value is skipped, both stay null
            // and no items are built.
            foreach (var point in points)
            {
                var value = _getRangeValue(point, _definition);
                if (value.HasValue && !isNaN(value))
                {
                    if (!lastValue.HasValue || isNaN(lastValue) || lastValue < value)
                    {
                        lastValue = value;
                    }
                    if (!firstValue.HasValue || isNaN(firstValue) || firstValue > value)
                    {
                        firstValue = value;
                    }
                }

            }
            var rangeLegendItems = _rangeLegendItems(firstValue, lastValue);
            foreach (var point in points)
            {
                var value = _getRangeValue(point, _definition);
                if (value.HasValue && !isNaN(value))
                {
                    // Each point goes to the first item with start <= value < end. Only the last
                    // item also accepts value == end, so the largest value, which is usually the
                    // last item's end, still gets placed. Values outside every item are placed
                    // nowhere.
                    for (int i = 0; i < rangeLegendItems.Count; i++)
                    {
                        var item = rangeLegendItems.get(i);
                        if (item.start <= value!.Value)
                        {
                            if (i == rangeLegendItems.Count - 1 ? value!.Value <= item.end : value!.Value < item.end)
                            {
                                // Points are grouped by the item's data point key. The list for a
                                // key is made the first time that key is seen.
                                DataValueType tag = item._dataPointKey();
                                var points2 = _legend._dataPointKeysMap._get(tag);
                                if (points2 == null)
                                {
                                    points2 = new List<IPointView>();
                                    _legend._dataPointKeysMap._set(tag, points2);
                                }
                                points2.push(point);
                                break;
                            }
                        }
                    }
                }
            }
            _legend.__items.push(rangeLegendItems.toArray());
        }

        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sizes are set before sorting, so each size follows the order in which the items were
            // built.
            if (_LegendUtility._isType(_legend, LegendType.continuous))
            {
                _changeSizeForContinuous();
            }
            _sortItems();
            if (_LegendUtility._isType(_legend, LegendType.discrete))
            {
                _changeColorForDiscrete(plotAreaView);
            }
            _adopterApply(plotAreaView);
        }

        /// <summary>
        /// With no usable values this returns an empty list, and _setUp then adds no items.
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _rangeLegendItems(double? minimum, double? maximum)
        {
            var legendOption = _legend._getLegendOption();
            if (minimum == null || maximum == null) return new List<_ItemizedRangePointLegendItem>();
            var min = _Utility._toNonNullNumber(minimum, 0);
            var max = _Utility._toNonNullNumber(maximum, 0);
            if (legendOption != null && legendOption.ranges != null && legendOption.ranges!.Count > 0)
            {
                return _rangeLegendItemsByRanges(min, max, legendOption.ranges!);
            }
            if (_definition is IAggregateBinFieldEncodingLegendDefinition)
            {
                var steps = (_definition as IAggregateBinFieldEncodingLegendDefinition)!._getAggregateBinFieldLegendEncodingDefinition()._getBinFieldDefinition()._dataField._toSteps(min, max);
                return _rangeLegendItemsSteps(min, max, steps);
            }
            return _discreteRangeLegendItemsTicks(min, max);
        }

        /// <summary>
        /// Nulls are removed and the ranges are sorted by ascending "to", with open-ended ranges
        /// last. Each range runs from the previous "to", or from min for the first. For min 3, max
        /// 25 and ranges to 10, to 20 and open, the items are 3-10, 10-20 and 20-25. With only "to
        /// 10", an untitled 10-25 item is added at the end.
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _rangeLegendItemsByRanges(double min, double max, List<ILegendRangeOption> ranges)
        {
            var res = new List<_ItemizedRangePointLegendItem>();
            var ranges2 = new List<ILegendRangeOption?> { }.concat(ranges).filter(r => r != null).sort((a, b) =>
            {
                if (a.to == null) return 1;
                if (b.to == null) return -1;
                if (a.to! > b.to!) return 1;
                if (a.to! < b.to!) return -1;
                return 0;
            });
            double start = min;
            int index = 0;
            foreach (var range in ranges2)
            {
                if (range.to != null)
                {
                    // Skipped when a range ends at or below the smallest value, or when an earlier
                    // range already ran past max. A range whose "to" is above max still keeps its
                    // own end.
                    if (range.to! <= min || start > max)
                    {
                        continue;
                    }

                    _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                    arr1[0] = _legendItem(range.title, start, range.to! ?? 0, ++index);
                    res.push(arr1);
                    start = range.to!.Value;
                }
                else
                {
                    // An open range covers whatever is left up to max. It is still added when
                    // nothing else was, so the legend gets at least one item, even if that item is
                    // empty or reversed. Any later open range is dropped.
                    if (start < max)
                    {
                        _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                        arr1[0] = _legendItem(range.title, start, max, ++index);
                        res.push(arr1);
                        start = max;
                    }
                    else if (res.Count == 0)
                    {
                        _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                        arr1[0] = _legendItem(range.title, start, max, ++index);
                        res.push(arr1);
                        start = max;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Values above the last configured bound get an untitled item that reaches max.
            if (start < max)
            {
                _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                arr1[0] = _legendItem(null, start, max, ++index);
                res.push(arr1);
            }
            return res;
        }

        private List<_ItemizedRangePointLegendItem> _rangeLegendItemsSteps(double min, double max, List<double> steps)
        {
            // Starts at the larger of min and the first step. Steps at or below the current start
            // make no item. For min 3, max 25 and steps 0, 10, 20, 30, the items are 3-10, 10-20
            // and 20-30. No tail is added, because 30 is not below 25.
            double star = Math.max(min, steps.get(0));
            int index = 0;

            List<_ItemizedRangePointLegendItem> res = new List<_ItemizedRangePointLegendItem>();

            foreach (var step in steps)
            {
                if (step > star)
                {
                    _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                    arr1[0] = _legendItem(null, star, step, ++index);
                    res.push(arr1);
                    star = step;
                }
            }

            if (star < max)
            {
                _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                arr1[0] = _legendItem(null, star, max, ++index);
                res.push(arr1);
            }
            return res;
        }

        private List<_ItemizedRangePointLegendItem> _discreteRangeLegendItemsTicks(double min, double max)
        {
            // The ticks come from _NumberTicksGenerator, with 5 passed as its third argument. Each
            // pair of neighbouring ticks becomes one item, so ticks 0, 10, 20 give 0-10 and 10-20.
            List<double> ticks = new _NumberTicksGenerator(min, max, 5)._ticks();

            List<_ItemizedRangePointLegendItem> res = new List<_ItemizedRangePointLegendItem>();

            if (ticks.Count <= 0) return res;

            double start = ticks.get(0);
            int index = 0;

            // A single tick gives a zero-width item. Because the last item's end is inclusive in
            // _setUp, values equal to that tick still match it.
            if (ticks.Count <= 1)
            {
                _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                arr1[0] = _legendItem(null, start, start, ++index);
                res.push(arr1);
                return res;
            }

            for (int i = 1; i < ticks.Count; i++)
            {
                var tick = ticks.get(i);
                _ItemizedRangePointLegendItem[] arr1 = new _ItemizedRangePointLegendItem[1];
                arr1[0] = _legendItem(null, start, tick, ++index);
                res.push(arr1);
                start = tick;
            }
            return res;
        }

        private _ItemizedRangePointLegendItem _legendItem(string? title, double min, double max, int index)
        {
            var formatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            // Untitled items get a title of the form "min - max". It uses the field's format when
            // a string formatting plugin is found, and plain number text otherwise.
            if (title == null)
            {
                if (formatting != null)
                {
                    title = formatting.format(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, _DataValueTypeUtility._fromNumberOrNull(min), null) + " - " + formatting.format(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, _DataValueTypeUtility._fromNumberOrNull(max), null);
                }
                else
                {
                    title = min.toString() + " - " + max.toString();
                }
            }
            return new _ItemizedRangePointLegendItem(_legend, title, min, max, index, formatting);
        }

        private void _changeSizeForContinuous()
        {
            var items = _legend.__items;
            for (int i = 0; i < items!.Count; i++)
            {
                // Sizes run 1, 2, 3 and so on, following the current order of the items.
                items.get(i)._size = i + 1.0;
            }
        }

        private void _changeColorForDiscrete(IPlotAreaView a)
        {
            foreach (var item in _legend.__items)
            {
                // Each item takes the next colour from the iterator, so colours follow the order
                // of the sorted items.
                item._updateColor(_getDiscreteLegendColor(a));
            }
        }

        private IColor _getDiscreteLegendColor(IPlotAreaView a)
        {
            return this._getColorIterator(a)._next(true);
        }
    }
}
