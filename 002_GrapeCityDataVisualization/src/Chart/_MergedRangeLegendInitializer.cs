/*
 * Builds the items of a merged range legend from numeric aggregate values. _setUp gathers the
 * point views, finds the lowest and highest valid value, and splits that span into range items.
 * The split comes from configured ranges, from bin steps, or from number ticks. Each point view
 * with a valid value is then filed under the first item whose range holds it, and the items are
 * added to the merged legend. _apply later works on those stored items, so _setUp must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _MergedRangeLegendInitializer : _MergedItemizedLegendInitializer<_MergedRangeLegendDataModel, IAggregateFieldEncodingLegendDefinition, _ItemizedRangePointLegendItem>
    {
        public _MergedRangeLegendInitializer(_MergedRangeLegendDataModel legend,List<IAggregateFieldEncodingLegendDefinition> definition)
            : base(legend,definition)
        {
        }
        /// <summary>
        /// Reads the aggregate of the given definition's field with that definition's aggregate, so
        /// both loops in _setUp measure values in the same way.
        /// </summary>
        double? _aggregateValueOf(IPointView pointView, IAggregateFieldEncodingLegendDefinition definition)
        {
            return pointView._getAggregateValue(definition._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition(), definition._getAggregateFieldLegendEncodingDefinition()._aggregate);
        }
        protected override void _setUp(IPlotAreaView plotAreaView)
        {
            PluginCollection pluginCollection = plotAreaView._getDefinition()._pluginCollection;
            double? min=null, max=null;
            List<IConfigPluginOption> plugins = plotAreaView._getDefinition()._plotAreaOption.plugins;
            // Only the first definition is used to read values and pick the plot, even when
            // several are merged.
            IAggregateFieldEncodingLegendDefinition definition = _definitions[0];
            IPlotDefinition plotDefinition = definition._getPlotDefinition();
            // The default built-in policy chooses how point views are collected, based on the plot
            // area's plugin options.
            List<IPointView> pointViews = _BuildInLegendDataPointsPolicyBuilderCollection._defaultBuildInLegendDataPointsPolicyBuilders()._dataPointsPolicy(this._mergedLegend, plugins, pluginCollection )._getPointViews(plotAreaView, this._mergedLegend);
            foreach (var pointView in pointViews)
            {
                // Only points of the first definition's plot count toward min and max. This is a
                // reference comparison.
                if (pointView._getPlotDefinition() == plotDefinition)
                {
                    double? value =this._aggregateValueOf( pointView,definition );
                    if (value != null && !TypeScript.Functions.isNaN(value))
                    {
                        // A null or NaN bound is replaced by the first valid value, so min and max
                        // never stay NaN once any value is seen.
                        if (max == null || TypeScript.Functions.isNaN(max) || max < value)
                            max = value;
                        if (min == null || TypeScript.Functions.isNaN(min) || min > value)
                            min = value;
                    }
                }
            }
            // If no point had a valid value, min and max stay null and this list is empty, so the
            // loop below files nothing.
            List<_ItemizedRangePointLegendItem> items = this._createItems(min,max);
            // This second pass does not filter by plot definition, so a valid value from another
            // plot is also filed if it falls in a range.
            foreach (var pointView in pointViews)
            {
                double? value = this._aggregateValueOf(pointView, definition);
                if (value != null && !TypeScript.Functions.isNaN(value))
                {
                    for (int k = 0; k < items.Count; k++)
                    {
                        var item = items[k];
                        // Ranges are half-open [start, end) except the last, which includes its
                        // end. With items [0,10) and [10,20], a value of 10 goes to the second
                        // item, and so does 20, since the second is last.
                        if (item.start <= value && (k == items.Count-1?item.end >=value:item.end>value))
                        {
                            var key = item._dataPointKey();
                            // Point views are grouped by the item's data point key; the first
                            // point for a key creates its list.
                            var keyPointViews = this._mergedLegend._dataPointKeysMap._get(key);
                            if (keyPointViews == null) 
                            {
                                keyPointViews = new List<IPointView>();
                                this._mergedLegend._dataPointKeysMap._set(key, keyPointViews);
                            }
                            keyPointViews.push(pointView);
                            // Stops at the first match, so a point view is filed under at most one
                            // item.
                            break;
                        }
                    }
                }
            }
            // Adds the new items to the merged legend's item collection, which _apply reads.
            this._mergedLegend.__items.push(items.toArray());
        }
        protected override void _apply(IPlotAreaView plotAreaView)
        {
            // Sizes are set before sorting, so each size follows the order in which items were
            // created, not the sorted order.
            if (_LegendUtility._isType(this._mergedLegend ,LegendType.Size))
            {
                this._applySize();
            }
            this._sortItems();
            // Colors are handed out after sorting, so they follow the sorted order.
            if (_LegendUtility._isType(this._mergedLegend, LegendType.Color))
            {
                this._updateItemColors(plotAreaView);
            }
            this._adopterApply(plotAreaView);
        }
        List<_ItemizedRangePointLegendItem> _createItems(double? min, double? max)
        {
            var option = this._mergedLegend._getLegendOption();
            if (min == null || max == null)
            {
                return new List<_ItemizedRangePointLegendItem>();
            }
            var start = _Utility._toNonNullNumber(min,0);
            var end = _Utility._toNonNullNumber(max, 0);
            // Configured ranges take priority over bin steps and ticks.
            if (option!=null)
            {
                if (option.ranges != null && option.ranges.Count > 0)
                {
                    return this._createItemsFromRanges(start, end, option.ranges);
                }
            }
            IAggregateFieldEncodingLegendDefinition definition = this._definitions[0];
            if (definition is IAggregateBinFieldEncodingLegendDefinition)
            {
                List<double> steps = (definition as IAggregateBinFieldEncodingLegendDefinition)._getAggregateBinFieldLegendEncodingDefinition()._getBinFieldDefinition()._dataField.toSteps(start, end);
                return this._createItemsFromSteps(start,end,steps);
            }
            else
                return this._createItemsFromTicks(start, end);
        }
        List<_ItemizedRangePointLegendItem> _createItemsFromRanges(double min,double max, List<ILegendRangeOption> ranges)
        {
            var items= new List<_ItemizedRangePointLegendItem>();
            // Works on a copy without null entries, sorted by ascending "to", with open-ended
            // ranges (no "to") placed last.
            var sortedRanges = new List<ILegendRangeOption>().concat(ranges).filter(range => range!= null).sort((x, y) => {
                if (x.to == null)
                    return 1;
                else if (y.to == null)
                    return -1;
                else if (x.to > y.to)
                    return 1;
                else if (x.to < y.to)
                    return -1;
                else
                    return 0;
            });
            var start = min;
            var index = 1;
            foreach (var range in sortedRanges)
            {
                if (range.to != null)
                {
                    // Skips ranges that end at or below min, and every bounded range once start
                    // has passed max.
                    if (range.to <= min || start > max)
                    {
                        continue;
                    }
                    // Each bounded range spans from the previous end to its own "to", which may
                    // lie beyond max. With min 5, max 25 and ranges to 10, to 20, then open, the
                    // items are [5,10], [10,20] and [20,25].
                    items.push(this._createItem(range.title,start, (double)range.to, index++));
                    start = (double)range.to;
                    continue;
                }
                if (start < max)
                {
                    items.push(this._createItem(range.title, start, max, index++));
                    start = max;
                }
                else
                {
                    // An open range that starts at or past max adds nothing when items already
                    // exist. It adds one item only when none exist, for example when min equals
                    // max.
                    if (items.Count > 0)
                    {
                        break;
                    }
                    items.push(this._createItem( range.title, start, max, index++ ));
                    start = max;
                }
            }
            // Any part of the span left uncovered gets an untitled final item. In the example
            // above without the open range, that item is [20,25].
            if (start < max)
                items.push(this._createItem(null, start, max, index++));
            return items;
        }
        List<_ItemizedRangePointLegendItem> _createItemsFromSteps(double min, double max, List<double> steps)
        {
            var items = new List<_ItemizedRangePointLegendItem>();
            var start = min;
            var index = 1.0;
            foreach (var step in steps)
            {
                // Steps at or below the current start are skipped. With min 3, max 17 and steps
                // 0,5,10,15,20, the items are [3,5], [5,10], [10,15] and [15,20]; the last item
                // reaches past max, so no tail is added.
                if (step>start)
                {
                    items.push(this._createItem(null, start, step, index++));
                    start = step;
                }
            }
            if (start < max)
                items.push(this._createItem(null, start, max, index++));
            return items;
        }
        List<_ItemizedRangePointLegendItem> _createItemsFromTicks(double min, double max)
        {
            List<double> ticks;
            // With pre-increment below, the first item gets index 1, as in the other builders.
            var index = 0.0;
            var lower = 0d;
            var i=0;
            var items = new List<_ItemizedRangePointLegendItem>();

            var generator = new _NumberTicksGenerator(min, max, 5);
            ticks = generator._ticks();

            if(ticks.Count<=0) {
                return items;
            }
            lower = ticks[0];
            // A single tick yields one zero-width item from that tick to itself.
            if(ticks.Count<=1) {
                items.push(this._createItem( null, lower, lower, ++index));
                return items;
            }
            // Each pair of consecutive ticks forms one item, so n ticks give n-1 items.
            for(i=1;i < ticks.Count;i++) {
                var tick = ticks[i];
                items.push(this._createItem( null, lower, tick, ++index));
                lower=tick;
            }
            return items;
        }
        _ItemizedRangePointLegendItem _createItem(string title, double start, double end, double index)
        {
            var first = this._definitions[0];
            // The formatter comes from the first definition's plugins and is passed on to the item
            // as well.
            var formatter = _BuildInStringFormatBuilderCollection._defaultBuildInstringFormatBuilders()._stringFormating( null, this._definitions[0]._pluginCollection);
            if (title == null)
            {
                // Untitled items are named "start~end", using the field's format when a formatter
                // is found and plain numbers otherwise.
                if (formatter != null)
                    title = formatter.format( first._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format,_DataValueTypeUtility._fromNumberOrNull( start),null) + "~" + formatter.format( first._getAggregateFieldLegendEncodingDefinition()._getFieldDefinition()._format, _DataValueTypeUtility._fromNumberOrNull( end ),null);
                else
                    title = start.toString() + "~" + end.toString();
            }
            return new _ItemizedRangePointLegendItem(this._mergedLegend, title, start, end, index, formatter);

        }

        public void _applySize()
        {
            var items = this._mergedLegend.__items;
            // Sizes run 1, 2, 3 and so on in the current order of the legend's items.
            for (int i = 0; i < items.Count; i++)
            {
                items[i]._size = i + 1;
            }
        }
        void _updateItemColors(IPlotAreaView plotAreaView)
        {
            foreach (var item in this._mergedLegend.__items)
            {
                // Each item takes the next color from the plot area's iterator, so item order
                // decides which color each one gets.
                item._updateColor(this._nextItemColor(plotAreaView));
            }
        }
        IColor _nextItemColor(IPlotAreaView plotAreaView)
        {
            return this._getColorIterator(plotAreaView)._next(true);
        }
    }
}
