// Copies kept out of the build, moved unchanged from PartialViews.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Lays out cartesian point views per group of series, stacking or clustering each group, and
    /// separately rescales values to shares of each x position's total.
    /// </summary>
    public class _CartesianPlotLayoutPolicy : ICartesianPlotLayoutPolicy
    {
        /// <summary>
        /// Every point's layout is reset before its group is stacked or clustered, so a repeated
        /// call starts over rather than adding to earlier results.
        /// </summary>
        public virtual void _layout(ICartesianPlotView plotView)
        {
            List<_CartesianSeriesViewsGroup> groups = this.@__group(plotView);
            foreach (var group in groups)
            {
                foreach (var sv in group.seriesViews)
                {
                    foreach (var pv in sv._getCartesianPointViews())
                        pv._resetLayout();
                }

                // Only groups whose detail definition says Stack are stacked; groups with no
                // detail definition go to _cluster.
                if (group.detailDefinition != null && group.detailDefinition._group == SeriesClusterType.Stack)
                {
                    this._stack(group.seriesViews, "", "");
                }
                else
                {
                    this._cluster(group.seriesViews, "", "");
                }
            }
        }
        /// <summary>
        /// Turns display values into shares of each x position's total, group by group, working
        /// from the display values already on the point views, such as those _stack sets.
        /// </summary>
        public void _percentagewise(ICartesianPlotView plotView)
        {
            List<_CartesianSeriesViewsGroup> groups = this.@__group(plotView);
            foreach (var group in groups)
            {
                this._percentage(group.seriesViews, "", "");
            }
        }
        /// <summary>
        /// Empty body here, so clustered groups keep the values left by _resetLayout unless a
        /// derived class overrides this.
        /// </summary>
        protected virtual void _cluster(List<ICartesianSeriesView> seriesViews, string cluster, string previous)
        {

        }
        /// <summary>
        /// Running sum per x index across the series in list order. Example: at index 2, series A
        /// has 3 and B has 5; A gets previous null and display 3, B gets previous 3 and display 8.
        /// </summary>
        protected virtual void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            // Keyed by x value index; holds the stack top reached so far at that index.
            _Map<double?, double?> stackMap = new _Map<double?, double?>();
            foreach (ICartesianSeriesView sv in seriesViews)
            {
                var seriesData = sv._filterPointViews();
                foreach (ICartesianPointView pv in seriesData)
                {
                    double? key = pv._getXValueIndex();
                    double? previousValue = stackMap._get(key);
                    double? currentValue = pv._value();
                    // A missing value adds nothing to the stack but still gets a display value
                    // equal to the current top.
                    if (ValueExtension.NotNullUndefined(currentValue) == false)
                    {
                        currentValue = 0;
                    }

                    // Range points get 0 as previous value when they are first at this index,
                    // while other first points keep a null previous.
                    if (pv._isRangePointView())
                    {
                        if (ValueExtension.NotNullUndefined(previousValue) == false)
                        {
                            previousValue = 0;
                        }
                    }

                    pv._setPreviousDisplayValue(previousValue);
                    if (ValueExtension.NotNullUndefined(stackMap._get(key)) == false)
                    {
                        stackMap._set(key, currentValue);
                    }
                    else
                    {
                        stackMap._set(key, (double)(stackMap._get(key) ?? 0) + (double)(currentValue ?? 0));
                    }

                    pv._setDisplayValue(stackMap._get(key));
                }
            }
        }
        /// <summary>
        /// Two passes: first sum the absolute segment heights at each x index, then divide each
        /// point's value and previous value by that sum.
        /// </summary>
        protected virtual void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            // calculate totals                
            double? _pointIndex;
            double _displayValue;
            double _previousDisplayValue;

            double? _total;

            _Map<double?, double?> percentMap = new _Map<double?, double?>();
            foreach (ICartesianSeriesView sv in seriesViews)
            {
                var seriesData = sv._filterPointViews();
                foreach (ICartesianPointView pv in seriesData)
                {
                    _pointIndex = pv._getXValueIndex();
                    // A missing value or previous counts as 0.
                    _displayValue = 0;
                    _previousDisplayValue = 0;
                    var _v = pv._getDisplayValue();
                    if (_v != null)
                    {
                        if (_v.value.HasValue)
                        {
                            _displayValue = (double)_v.value;
                        }
                        if (_v.previous.HasValue)
                        {
                            _previousDisplayValue = (double)_v.previous;
                        }
                    }

                    // Segment height: display 8 over previous 3 adds 5, so with A = 3 and B = 5
                    // stacked the total at that index is 8.
                    var value = TypeScript.Math.abs(_displayValue - _previousDisplayValue);
                    double? sum = percentMap._get(_pointIndex);
                    percentMap._set(_pointIndex, sum != null ? sum + value : value);
                }
            }

            // calculate percentage
            foreach (ICartesianSeriesView sv in seriesViews)
            {
                var seriesData = sv._filterPointViews();
                foreach (ICartesianPointView pv in seriesData)
                {
                    _pointIndex = pv._getXValueIndex();
                    _total = percentMap._get(_pointIndex);

                    // Indices with no total or a zero total are left unchanged, which avoids
                    // dividing by zero.
                    if (_total == null || _total == 0)
                    {
                        continue;
                    }

                    double _value = 0;

                    var _v = pv._getDisplayValue();
                    if (_v != null)
                    {
                        if (_v.value.HasValue)
                        {
                            _value = (double)_v.value;
                        }
                        if (_v.previous.HasValue)
                        {
                            // Continuing the example, B's previous becomes 3 / 8 = 0.375 and its
                            // value 8 / 8 = 1.
                            pv._setPreviousDisplayValue(((double)_v.previous) / (double)_total);
                        }
                    }

                    // A point with no display value ends up at 0.
                    pv._setDisplayValue(_value / (double)_total);
                }
            }
        }

        /// <summary>
        /// Buckets visible series views by y value definition, detail definition and group view,
        /// all compared by reference; groups and the series in them keep traversal order, which
        /// sets the stacking order.
        /// </summary>
        List<_CartesianSeriesViewsGroup> @__group(ICartesianPlotView plotView)
        {
            var groups = new List<_CartesianSeriesViewsGroup>();
            plotView._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((sv, seriesContext) =>
                {
                    // Filtered series join no group, so they are neither stacked nor counted in
                    // percentages.
                    if (sv._isFiltered())
                        return;
                    var dataModel = sv._getCartesianSeriesDataModel();
                    var dv = dataModel._detailValue();
                    var yValueDef = dataModel._getCartesianGroupData()._yValueDefinition();
                    ISingleFieldDetailEncodingDefinition? sd1 = (dv == null ? null : dv._definition());

                    List<_CartesianSeriesViewsGroup> matches = TypeScript.ArrayExtension.filter(groups, g =>
                    {
                        return g.valueDefinition == yValueDef && g.detailDefinition == sd1 && g.groupView == groupView;
                    });

                    _CartesianSeriesViewsGroup group;
                    // The first series with a new key creates the group; later series with the
                    // same key join the first matching group.
                    if (matches.Count == 0)
                    {
                        var newSeriesViews = new List<ICartesianSeriesView>();
                        group = new _CartesianSeriesViewsGroup(yValueDef, sd1, newSeriesViews, groupView);
                        new[] { group }.ToList().ForEach(x => groups.Add(x));
                    }
                    else
                    {
                        group = TypeScript.ArrayExtension.@get(matches, 0);
                    }

                    var groupSeriesViews = group.seriesViews;
                    new[] { sv }.ToList().ForEach(x => groupSeriesViews.Add(x));
                }, null);
            }, null);
            return groups;
        }
    }
}
