/*
 * Groups the plot area's data points into numeric range items for a range legend, such as size or
 * colour bands. _setUp takes the min and max of each point's aggregate value and builds contiguous
 * [start, end] items. It builds them from the legend option's ranges, else from the bin field's
 * steps, else from generated ticks. It then files each point under the key of the item that
 * contains its value and stores the items on the legend. _apply later numbers the items for size
 * legends, sorts them and colours them for colour legends, then hands off to _adopterApply.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using static GrapeCity.DataVisualization.TypeScript.Functions;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 类型 _RangeLegendInitializer。
    /// </summary>
    public class _RangeLegendInitializer : _ItemizedLegendInitializer<_RangeDataPointItemizedLegendDataModel, IAggregateFieldEncodingLegendDefinition>
    {

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _RangeLegendInitializer(_RangeDataPointItemizedLegendDataModel legend, IAggregateFieldEncodingLegendDefinition definition) :
            base(legend, definition)
        {
        }
        /// <summary>
        /// 方法 _getValue
        /// </summary>
        private double? _getValue(IPointView a, IAggregateFieldEncodingLegendDefinition b)
        {
            // Reads the point's aggregate of the legend's encoded field, using the aggregate set
            // on the legend encoding definition; the result may be null or NaN, and callers skip
            // such points.
            return a._getAggregateValue(b._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), b._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }
        /// <summary>
        /// 方法 _setUp。
        /// </summary>
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            var pluginCollection = default(PluginCollection);
            pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            // The point views come from the built-in data-points policy chosen for this legend,
            // the plot area's plugin options and its plugin collection; the same sequence is
            // walked twice below, once for the extent and once for assignment.
            var pv = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(_legend, plotAreaView._getDefinition()._plotAreaOption.plugins, pluginCollection)._getPointViews(plotAreaView, _legend);
            var minValue = default(double?);
            var maxValue = default(double?);
            // First pass finds the value extent, skipping null and NaN values; an unset or NaN
            // running min/max is replaced by the first valid value, so if no point has a valid
            // value both stay null and no items are built.
            foreach (var pointView in pv)
            {
                var value = _getValue(pointView, _definition);
                {
                    var _416 = value.HasValue && !(isNaN(value));
                    if (_416)
                    {
                        {
                            var _418 = maxValue.HasValue && !(isNaN(maxValue));
                            var _419 = !_418 || maxValue < value;
                            if (_419)
                            {
                                maxValue = value;
                            }
                        }
                        {
                            var _420 = minValue.HasValue && !(isNaN(minValue));
                            var _421 = !_420 || minValue > value;
                            if (_421)
                            {
                                minValue = value;
                            }
                        }
                    }
                }
            }
            // Items come back in ascending order and adjacent, each starting where the previous
            // one ended.
            var rangePointItemLegendItemList = _buildRangePointLegendItems(minValue, maxValue);
            // Second pass puts each valid point into the first item whose range holds it. Items
            // are half-open [start, end) except the last, which also includes its end, so the
            // maximum value is not dropped. For example, with items [0,50] and [50,100], a value
            // of 50 goes to the second item and 100 also goes to the second. A point that fits no
            // item is left out of the map.
            foreach (var pointView in pv)
            {
                var value = _getValue(pointView, _definition);
                {
                    var _425 = value.HasValue && !(isNaN(value));
                    if (_425)
                    {
                        for (var i = 0; i < rangePointItemLegendItemList.Count; i++)
                        {
                            var legendItem = rangePointItemLegendItemList.get(i);
                            {
                                var _427 = legendItem.start <= value;
                                if (_427)
                                {
                                    {
                                        var _428 = i == rangePointItemLegendItemList.Count - 1 ? (value <= legendItem.end) : (value < legendItem.end);
                                        if (_428)
                                        {
                                            var dataPointKey = legendItem._dataPointKey();
                                            var pointViewDictionaryAry = _legend._dataPointKeysMap._get(dataPointKey);
                                            {
                                                var _430 = pointViewDictionaryAry == null;
                                                // The key's list is created on first use, so several
                                                // points in the same range share one list in
                                                // _dataPointKeysMap.
                                                if (_430)
                                                {
                                                    pointViewDictionaryAry = new List<IPointView>();
                                                    _legend._dataPointKeysMap._set(dataPointKey, pointViewDictionaryAry);
                                                }
                                            }
                                            pointViewDictionaryAry.push(pointView);
                                            // Stops at the first match so a point on a shared
                                            // boundary is counted only once.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The items are stored on the legend only after every point has been mapped, and
            // _apply then works on __items.
            _legend.__items.push(rangePointItemLegendItemList.toArray());
        }
        /// <summary>
        /// 方法 _apply。
        /// </summary>
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            {
                // Sizes are set from the order the items were built, which is ascending by range,
                // before _sortItems runs. Colours are handed out after sorting, so they follow the
                // sorted order.
                var _432 = _LegendUtility._isType(_legend, LegendType.Size);
                if (_432)
                {
                    _setItemSize();
                }
            }
            _sortItems();
            {
                var _433 = _LegendUtility._isType(_legend, LegendType.Color);
                if (_433)
                {
                    _setItemColor(plotAreaView);
                }
            }
            _adopterApply(plotAreaView);
        }
        /// <summary>
        /// 方法 _buildRangePointLegendItems。
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _buildRangePointLegendItems(double? minValue, double? maxValue)
        {
            var option = _legend._getLegendOption();
            {
                // If the extent could not be found because no point had a valid value, the legend
                // gets no items.
                var _436 = !minValue.HasValue || !maxValue.HasValue;
                if (_436)
                {
                    return new List<_ItemizedRangePointLegendItem>();
                }
            }
            var start = _Utility._toNonNullNumber(minValue, 0);
            var end = _Utility._toNonNullNumber(maxValue, 0);
            {
                // A non-empty ranges option takes priority, and after it the bin field's steps.
                // Only when neither applies are ticks generated from the extent alone.
                var _439 = option != null;
                if (_439)
                {
                    {
                        var _440 = option.ranges != null;
                        if (_440)
                        {
                            {
                                var _441 = option.ranges.Count > 0;
                                if (_441)
                                {
                                    return _genRangePointLegendItemsByAfterRangeLegendItems(start, end, option.ranges);
                                }
                            }
                        }
                    }
                }
            }
            {
                var _442 = _definition is IAggregateBinFieldEncodingLegendDefinition;
                if (_442)
                {
                    var list = (_definition as IAggregateBinFieldEncodingLegendDefinition)._getAggregateBinFieldLegendEncodingDefinition()._getBinFieldDefinition()._dataField.toSteps(start, end);
                    return _genRangePointLegendItemsByExpectedTickCount(start, end, list);
                }
            }
            return _genRangePointLegendItemsByGeneratedTickCount(start, end);
        }
        /// <summary>
        /// 方法 _genRangePointLegendItemsByAfterRangeLegendItems。
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _genRangePointLegendItemsByAfterRangeLegendItems(double minValue, double maxValue, List<ILegendRangeOption> afterRangeLegendItems)
        {
            var rangePointItemLegendItemList = new List<_ItemizedRangePointLegendItem>();
            // Works on a copy with null entries removed, sorted by ascending 'to'. Entries without
            // 'to' are placed last, so they act as the open-ended final band.
            var legendAfterRangeItems = new List<ILegendRangeOption>().concat(afterRangeLegendItems).filter(a => a != null).sort((a, b) =>
                {
                    var _to = a.to;
                    {
                        var _445 = !(_to.HasValue);
                        if (_445)
                        {
                            return 1;
                        }
                    }
                    _to = b.to;
                    {
                        var _446 = !(_to.HasValue);
                        if (_446)
                        {
                            return -1;
                        }
                    }
                    _to = a.to;
                    {
                        var _447 = _to > b.to;
                        if (_447)
                        {
                            return 1;
                        }
                    }
                    _to = a.to;
                    {
                        var _448 = _to < b.to;
                        if (_448)
                        {
                            return -1;
                        }
                    }
                    return 0;
                }
            );
            // start moves forward through the value extent. Each kept range runs from start to its
            // own 'to', even when 'to' is above maxValue, and the next range begins there. A 'to'
            // at or below minValue, or any bound once start has passed maxValue, adds nothing. For
            // example, with an extent of 0–100 and ranges to 30 "Low", to 70 "Mid" and an open
            // "High", the items are [0,30] Low, [30,70] Mid and [70,100] High.
            var start = minValue;
            var lastIndex = 0d;
            foreach (var item in legendAfterRangeItems)
            {
                {
                    var _450 = item.to != null;
                    if (_450)
                    {
                        {
                            var _451 = item.to <= minValue || start > maxValue;
                            if (!_451)
                            {
                                // lastIndex counts the items made so far and is passed as each
                                // item's size, giving 1, 2, 3, and so on.
                                rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(item.title, start, item.to.Value, lastIndex += 1));
                                start = item.to.Value;
                            }
                            continue;
                        }
                    }
                }
                {
                    // An open-ended range takes whatever is left up to maxValue. If nothing is
                    // left it is skipped, but only when an item already exists; if none exists it
                    // still becomes a single item starting at start and ending at maxValue, so the
                    // legend is not empty.
                    var _457 = start < maxValue;
                    if (_457)
                    {
                        rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(item.title, start, maxValue, lastIndex += 1));
                        start = maxValue;
                    }
                    else
                    {
                        {
                            var _459 = !(rangePointItemLegendItemList.Count == 0);
                            if (_459)
                            {
                                break;
                            }
                        }
                        rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(item.title, start, maxValue, lastIndex += 1));
                        start = maxValue;
                    }
                }
            }
            {
                // If the ranges stop below maxValue, an untitled tail item covers the rest, and
                // _genItemizedRangePointLegendItem gives it a "start-end" title.
                var _461 = start < maxValue;
                if (_461)
                {
                    rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(null, start, maxValue, lastIndex += 1));
                }
            }
            return rangePointItemLegendItemList;
        }
        /// <summary>
        /// 方法 _genRangePointLegendItemsByExpectedTickCount。
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _genRangePointLegendItemsByExpectedTickCount(double minValue, double maxValue, List<double> generateExpectedTicks)
        {
            double lastIndex = default(double);
            var rangePointItemLegendItemList = new List<_ItemizedRangePointLegendItem>();
            // Expects at least one step. The first band starts at the lower of minValue and the
            // first step, so the smallest values are covered.
            var start = Math.min(minValue, generateExpectedTicks.get(0));
            lastIndex = 0;
            foreach (var item in generateExpectedTicks)
            {
                {
                    // Steps at or below the current start are skipped. For example, with an extent
                    // of 3–27 and steps 0, 10, 20, 30, the items are [0,10], [10,20] and [20,30],
                    // and no tail is added because 30 is not below 27.
                    var _465 = item > start;
                    if (_465)
                    {
                        rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(null, start, item, lastIndex += 1));
                        start = item;
                    }
                }
            }
            {
                var _466 = start < maxValue;
                if (_466)
                {
                    rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(null, start, maxValue, lastIndex += 1));
                }
            }
            return rangePointItemLegendItemList;
        }
        /// <summary>
        /// 方法 _genRangePointLegendItemsByGeneratedTickCount。
        /// </summary>
        private List<_ItemizedRangePointLegendItem> _genRangePointLegendItemsByGeneratedTickCount(double minValue, double maxValue)
        {
            var lastIndex = 0d;
            var ticks = default(List<double>);
            var preVal = default(double);
            var rangePointItemLegendItemList = new List<_ItemizedRangePointLegendItem>();
            // Ticks are generated over the extent with 5 passed as the third argument to the
            // generator, and each pair of adjacent ticks becomes one band.
            var generator = new _NumberTicksGenerator(minValue, maxValue, 5);
            ticks = generator._ticks();
            lastIndex = 0;
            {
                var _470 = ticks.Count > 0;
                if (_470)
                {
                    preVal = ticks.get(0);
                    {
                        var _471 = ticks.Count > 1;
                        if (_471)
                        {
                            for (var i = 1; i < ticks.Count; i++)
                            {
                                var tick = ticks.get(i);
                                rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(null, preVal, tick, lastIndex += 1));
                                preVal = tick;
                            }
                        }
                        else
                        {
                            // A single tick gives one zero-width item [tick, tick], and no ticks
                            // gives an empty list.
                            rangePointItemLegendItemList.push(_genItemizedRangePointLegendItem(null, preVal, preVal, lastIndex += 1));
                        }
                    }
                }
            }
            return rangePointItemLegendItemList;
        }
        /// <summary>
        /// 方法 _genItemizedRangePointLegendItem。
        /// </summary>
        private _ItemizedRangePointLegendItem _genItemizedRangePointLegendItem(string title, double start, double end, double size)
        {
            // The formatter comes from the definition's plugin collection and is also kept on the
            // item.
            var stringFormatting = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating(null, _definition._pluginCollection);
            {
                var _475 = title == null;
                if (_475)
                {
                    {
                        var _476 = stringFormatting != null;
                        if (_476)
                        {
                            // An untitled item gets the title "start-end", with both bounds
                            // formatted using the field's format string. When no formatter is
                            // available, the bounds are converted to text directly.
                            title = stringFormatting.format(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (DataValueType)start, null) + "-" + stringFormatting.format(_definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, (DataValueType)end, null);
                        }
                        else
                        {
                            title = start.toString() + "-" + end.toString();
                        }
                    }
                }
            }
            return new _ItemizedRangePointLegendItem(
                _legend,
                title,
                start,
                end,
                (double)size,
                stringFormatting
                );
        }
        /// <summary>
        /// 方法 _setItemSize。
        /// </summary>
        private void _setItemSize()
        {
            var items = _legend.__items;
            for (var i = 0; i < items.Count; i++)
            {
                // Sizes are 1-based positions in the current item order, so the first item gets
                // size 1. Any index-based size set during building is overwritten.
                items.get(i)._size = (double)i + 1;
            }
        }
        /// <summary>
        /// 方法 _setItemColor。
        /// </summary>
        private void _setItemColor(IPlotAreaView a)
        {
            foreach (var item in _legend.__items)
            {
                // Each item asks for a colour through _getNextColor, so items receive colours in
                // list order.
                item._updateColor(_getNextColor(a));
            }
        }
        /// <summary>
        /// 方法 _getNextColor
        /// </summary>
        private IColor _getNextColor(IPlotAreaView a)
        {
            // Gets the colour iterator for the plot area on every call and takes its next colour.
            return _getColorIterator(a)._next(true);
        }
    }
}
