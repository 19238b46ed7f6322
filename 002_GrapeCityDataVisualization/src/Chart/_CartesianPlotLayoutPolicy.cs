/*
 * Lays out the values of cartesian point views by gathering the plot's unfiltered series views
 * into groups and then stacking, clustering or rescaling each group's points. _groupSeriesViews
 * walks every group view and its series views, and buckets series that share a value definition, a
 * detail definition and a group view. _layout resets each point view's layout, then stacks a group
 * when its detail definition asks for Stack and otherwise clusters it. _percentagewise regroups
 * the plot and turns each group's display values into shares of the per-index total, so it relies
 * on values already written to the point views, such as those _stack leaves.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotLayoutPolicy : ICartesianPlotLayoutPolicy
    {
        #region ILayoutPolicy
        /// <summary>
        /// Within each group the reset runs before stacking or clustering, so values from an
        /// earlier pass do not carry into the new one.
        /// </summary>
        public virtual void _layout(ICartesianPlotView plotView)
        {
            var seriesViewGroups = _groupSeriesViews(plotView);
            using var __enum = seriesViewGroups.GetEnumerator();
            while (__enum.MoveNext())
            {
                var it = __enum.Current;
                foreach (var it1 in it.seriesViews)
                {
                    foreach (var it2 in it1._getCartesianPointViews())
                    {
                        it2._resetLayout();
                    }
                }

                // A group with no detail definition, or with any other group mode, takes the
                // cluster branch.
                if (it.detailValueDefinition != null && it.detailValueDefinition._group == GrapeCity.DataVisualization.Options.Group.Stack)
                {
                    _stack(it.seriesViews, "stack", "previous");
                }
                else
                {
                    _cluster(it.seriesViews, "cluster", "previous");
                }
            }
        }
        /// <summary>
        /// Groups are rebuilt here rather than reused, so series filtered since the last layout are
        /// left out.
        /// </summary>
        public void _percentagewise(ICartesianPlotView plotView)
        {
            var seriesViewGroups = _groupSeriesViews(plotView);
            foreach (var it in seriesViewGroups)
            {
                _percentage(it.seriesViews, "percentage", "previous");
            }
        }
        /// <summary>
        /// Does nothing in this class, and the string arguments are unused here.
        /// </summary>
        protected virtual void _cluster(List<ICartesianSeriesView> seriesViews, string cluster, string previous)
        {
        }
        /// <summary>
        /// Keeps one running total per x value index across the group's series, in the order the
        /// series were grouped.
        /// </summary>
        protected virtual void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            var stackMaps = new _Map<double?, double?>();
            foreach (var seriesView in seriesViews)
            {
                var pointViews = seriesView._filterPointViews();
                foreach (var pointView in pointViews)
                {
                    var xValueIndex = pointView._getXValueIndex();
                    // Null when no earlier series in the group has a point at this index, so the
                    // first point there gets no previous value unless it is a range point.
                    var previousDisplayValue = stackMaps._get(xValueIndex);
                    var value = pointView._value();
                    // A missing value counts as zero, so the running total stays a number.
                    if (value == null) value = 0;
                    if (pointView._isRangePointView())
                    {
                        if (previousDisplayValue == null) previousDisplayValue = 0;
                    }
                    // The previous value is the total before this point is added, and the display
                    // value set below is the total after it.
                    pointView._setPreviousDisplayValue(previousDisplayValue);
                    if (stackMaps._get(xValueIndex) == null)
                    {
                        stackMaps._set(xValueIndex, value);
                    }
                    else
                    {
                        // Example: values 3 and then 5 at the same index give the first point
                        // (previous null, display 3) and the second (previous 3, display 8).
                        stackMaps._set(xValueIndex, stackMaps._get(xValueIndex) + value);
                    }
                    pointView._setDisplayValue(stackMaps._get(xValueIndex));
                }
            }
        }
        /// <summary>
        /// The first pass sums, for each x index, the absolute span between each point's display
        /// and previous values, and the second pass divides those values by that sum. Example:
        /// stacked points (previous 0, display 3) and (previous 3, display 8) give spans 3 and 5
        /// and a total of 8, so they become (0, 0.375) and (0.375, 1).
        /// </summary>
        protected virtual void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            double? totalValue;
            var sumMap = new _Map<double?, double?>();
            foreach (var seriesView in seriesViews)
            {
                var pointViews = seriesView._filterPointViews();
                foreach (var pointView in pointViews)
                {
                    var xValueIndex = pointView._getXValueIndex();

                    // A missing display or previous value counts as zero in the sum.
                    double previousDisplayValue = 0;
                    double displayValue = 0;
                    var stackValue = pointView._getDisplayValue();
                    if (stackValue != null)
                    {
                        if (stackValue.value != null)
                        {
                            displayValue = (double)stackValue.value;
                        }
                        if (stackValue.previous != null)
                        {
                            previousDisplayValue = (double)stackValue.previous;
                        }
                    }
                    // Taking the absolute value lets negative spans add to the total instead of
                    // cancelling positive ones.
                    var diff = GrapeCity.DataVisualization.TypeScript.Math.abs(displayValue - previousDisplayValue);

                    totalValue = sumMap._get(xValueIndex);
                    sumMap._set(xValueIndex, totalValue != null ? ((double)totalValue + (double)diff) : diff);
                }
            }

            foreach (var seriesView in seriesViews)
            {
                var pointViews = seriesView._filterPointViews();
                foreach (var pointView in pointViews)
                {
                    var xValueIndex = pointView._getXValueIndex();
                    totalValue = sumMap._get(xValueIndex);
                    // An index whose total is zero or absent keeps its values unchanged, which
                    // avoids dividing by zero.
                    if (totalValue != null && totalValue != 0)
                    {
                        double previousDisplayValue = 0;
                        double displayValue = 0;
                        var stackValue = pointView._getDisplayValue();
                        if (stackValue != null)
                        {
                            if (stackValue.value != null)
                            {
                                displayValue = (double)stackValue.value;
                            }
                            if (stackValue.previous != null)
                            {
                                previousDisplayValue = (double)stackValue.previous;
                                pointView._setPreviousDisplayValue(previousDisplayValue / (double)totalValue);
                            }
                        }
                        pointView._setDisplayValue(displayValue / (double)totalValue);
                    }
                }
            }
        }
        #endregion
        #region private
        /// <summary>
        /// Returns the groups in the order their first series is met during traversal, and each
        /// group lists its series in traversal order.
        /// </summary>
        List<_SeriesViewGroup> _groupSeriesViews(ICartesianPlotView plotView)
        {
            var seriesViewGroups = new List<_SeriesViewGroup>();
            {
                plotView._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
                {
                    {
                        groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) =>
                        {
                            GrapeCity.DataVisualization.Chart.IDetailValue? detailValue = default;
                            _SeriesViewGroup? seriesViewGroup;
                            if (!seriesView._isFiltered())
                            {
                                // The group data's y value definition serves as the first grouping
                                // key, stored under the name xValueDefinition.
                                var xValueDefinition = seriesView._getCartesianSeriesDataModel()._getCartesianGroupData()._yValueDefinition();
                                detailValue = seriesView._getCartesianSeriesDataModel()._detailValue();
                                ISingleFieldDetailEncodingDefinition? detailValueDefinition = detailValue == null ? default : detailValue._definition();
                                // The keys are interface references compared with ==, so series
                                // group together only when they hold the same definition objects
                                // and the same group view.
                                var seriesViews = ArrayExtension.filter(seriesViewGroups, it => it.xValueDefinition == xValueDefinition && it.detailValueDefinition == detailValueDefinition && it.groupView == groupView);
                                // The first series with a new key opens a group, and later series
                                // with the same key are appended to it.
                                if (seriesViews.Count == 0)
                                {
                                    var seriesViews1 = new List<ICartesianSeriesView>();
                                    seriesViewGroup = new _SeriesViewGroup(xValueDefinition, detailValueDefinition, seriesViews1, groupView);
                                    ArrayExtension.push(seriesViewGroups, seriesViewGroup);
                                }
                                else
                                {
                                    seriesViewGroup = ArrayExtension.get(seriesViews, 0);
                                }
                                ArrayExtension.push(seriesViewGroup.seriesViews, seriesView);
                            }
                        }, null);
                    }
                }, null);
            }
            return seriesViewGroups;
        }
        #endregion
    }
}
