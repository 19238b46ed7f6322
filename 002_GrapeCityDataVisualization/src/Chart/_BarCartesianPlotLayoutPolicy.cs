/*
 * Stacks bar values per x-value index, keeping separate running totals for non-negative and
 * negative values so positive bars grow upward and negative bars grow downward from zero. _stack
 * gives each point its stacked total and the total beneath it. _percentage makes two passes: it
 * first finds the highest and lowest bar end at each index, then divides each point's value and
 * previous value by that span.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Bar cartesian Plot LayoutPolicy
    /// </summary>
    public class _BarCartesianPlotLayoutPolicy : _CartesianPlotLayoutPolicy
    {
        /// <summary>
        /// stack after
        /// </summary>
        /// <param name="seriesViews">series Views</param>
        /// <param name="stack">stack</param>
        /// <param name="previous">previous</param>
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            // value ends up as the total beneath the current point; sum starts as the point's own
            // value and becomes its stacked top.
            double? value = default;
            double? sum = default;
            // Running totals keyed by x-value index, with forward for values of zero and up and
            // backward for negative values, so the two directions never offset each other.
            var forward = new _Map<double?, double?>();
            var backward = new _Map<double?, double?>();
            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var xValueIndex = pointView._getXValueIndex();
                    sum = pointView._value();
                    // A null value counts as zero and is stacked in the forward direction without
                    // changing the total.
                    if (sum == null) sum = 0;

                    if (sum >= 0)
                    {
                        value = forward._get(xValueIndex);
                        // A range point with no earlier total keeps a null base, which is passed
                        // on as its previous display value; other points start from zero.
                        if (!pointView._isRangePointView() && value == null) value = 0;
                        sum = sum + _Utility._toNonNullNumber(value, 0);
                        forward._set(xValueIndex, sum);
                    }
                    else
                    {
                        value = backward._get(xValueIndex);
                        if (!pointView._isRangePointView() && value == null) value = 0;
                        sum = sum + _Utility._toNonNullNumber(value, 0);
                        backward._set(xValueIndex, sum);
                    }

                    // Example at one index with values 3, -2, 4: the forward totals are 3 then 7
                    // and the backward total is -2, so the third point gets a base of 3 and a top
                    // of 7.
                    pointView._setPreviousDisplayValue(value);
                    pointView._setDisplayValue(sum);
                }
            }
        }

        /// <summary>
        /// percentage after
        /// </summary>
        /// <param name="seriesViews">series Views</param>
        /// <param name="percentage">percentage</param>
        /// <param name="previous">previous</param>
        protected override void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            // pos holds the highest and neg the lowest bar end seen at each x-value index.
            var pos = new _Map<double?, double?>();
            var neg = new _Map<double?, double?>();
            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var xValueIndex = pointView._getXValueIndex();
                    var displayValue = pointView._getDisplayValue();
                    var nums = new List<double>();
                    if (displayValue != null)
                    {
                        double value = 0;
                        double previousValue = 0;
                        if (displayValue.value != null)
                        {
                            value = Convert.ToDouble(displayValue.value);
                        }
                        if (displayValue.previous != null)
                        {
                            previousValue = Convert.ToDouble(displayValue.previous);
                        }
                        // Both the base and the top are recorded so that every end of a bar counts
                        // toward the extent.
                        nums.push(previousValue);
                        nums.push(value);
                    }

                    foreach (var num in nums)
                    {
                        var max = pos._get(xValueIndex);
                        var min = neg._get(xValueIndex);
                        if (max == null || max < num)
                        {
                            pos._set(xValueIndex, num);
                        }
                        if (min == null || min > num)
                        {
                            neg._set(xValueIndex, num);
                        }
                    }
                }
            }

            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    double value = 0;
                    double previousValue = 0;
                    var xValueIndex = pointView._getXValueIndex();
                    var displayValue = pointView._getDisplayValue();
                    if (displayValue == null) continue;

                    // The span is the highest end minus the lowest end; in the earlier example the
                    // ends 0, 3, 7 and -2 give 7 - (-2) = 9, so a top of 7 becomes 7/9.
                    var num = (_Utility._toNonNullNumber(pos._get(xValueIndex), 0)
                               - _Utility._toNonNullNumber(neg._get(xValueIndex), 0));
                    // A zero span would mean dividing by zero, so those points keep their stacked
                    // values.
                    if (num == 0) continue;

                    if (displayValue.value != null)
                    {
                        value = Convert.ToDouble(displayValue.value);
                    }
                    if (displayValue.previous != null)
                    {
                        previousValue = Convert.ToDouble(displayValue.previous);
                        // The previous value is rewritten only when one exists, so a null base
                        // stays null.
                        pointView._setPreviousDisplayValue(previousValue / num);
                    }
                    pointView._setDisplayValue(value / num);
                }
            }
        }
    }
}
