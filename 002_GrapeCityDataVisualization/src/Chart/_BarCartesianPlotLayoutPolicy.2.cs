/*
 * Turns bar point values into stacked and percentage display values. _stack keeps running totals
 * for each x value index, one for values at or above zero and one for values below it. Each point
 * gets the total before it as its previous display value and the total after it as its display
 * value. _percentage reads those values back and divides them by the span of the stack at the same
 * index.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Basic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// _BarCartesianPlotLayoutPolicy
    /// </summary>
    public class _BarCartesianPlotLayoutPolicy: _CartesianPlotLayoutPolicy
    {
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            double? lastOrigin = null;
            double? lastValue = null;

            // Running totals keyed by x value index, with positive summing values >= 0 and
            // negative summing values < 0, so the two sides never offset each other.
            var positive = new _Map<double?, double?>();
            var negative = new _Map<double?, double?>();

            foreach(var seriesView in seriesViews)
            {
                foreach(var pointView in seriesView._filterPointViews())
                {
                    var valueIndex = pointView._getXValueIndex();
                    var value = pointView._value();
                    // A null value stacks as zero, and zero goes to the positive side.
                    if (value == null) value = 0;
                    if(value >= 0) {
                        // Null means no earlier point on this side at this index, so a plain point
                        // keeps a null origin while a range point starts from zero.
                        lastOrigin = positive._get(valueIndex);
                        if (pointView._isRangePointView())
                        {
                            if(lastOrigin == null) lastOrigin = 0;
                        }
                        // Example: values 3 then 2 at one index give origins null and 3 and
                        // display values 3 and 5, and a later -1 there gets origin null and value
                        // -1.
                        lastValue = value + (lastOrigin ??0);
                        positive._set(valueIndex, lastValue);
                    }
                    else
                    {
                        lastOrigin = negative._get(valueIndex);
                        if (pointView._isRangePointView())
                        {
                            if (lastOrigin == null) lastOrigin = 0;
                        }
                        lastValue = value + (lastOrigin ?? 0);
                        negative._set(valueIndex, lastValue);
                    }
                    // Series are visited in list order, so earlier series sit nearer the axis.
                    pointView._setPreviousDisplayValue(lastOrigin);
                    pointView._setDisplayValue(lastValue);
                }
            }
        }

        protected override void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            // After the first pass, the first map holds the largest and the second map the
            // smallest of all stack bounds seen at each x value index.
            var valueIndexToMinPositiveValueMap = new _Map<double?, double?>();
            var valueIndexToMinNegativeValueMap = new _Map<double?, double?>();

            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var valueIndex = pointView._getXValueIndex();
                    // Both the lower bound (previous, or 0 when null) and the upper bound of the
                    // stacked segment are collected, and a point with no display value adds
                    // nothing.
                    var values = new List<double>();
                    var stackValue = pointView._getDisplayValue();
                    if(stackValue != null)
                    {
                        var value = 0d;
                        var previousValue = 0d;
                        if (stackValue.value != null) value = (double)stackValue.value;
                        if (stackValue.previous != null) previousValue = (double)stackValue.previous;
                        values.push(previousValue);
                        values.push(value);
                    }
                    foreach (var value in values)
                    {
                        var minPositiveValue = valueIndexToMinPositiveValueMap._get(valueIndex);
                        var minNegativeValue = valueIndexToMinNegativeValueMap._get(valueIndex);
                        // Keeps the larger value, so this map ends at the top of the stack.
                        if (minPositiveValue == null || (double)minPositiveValue < value) valueIndexToMinPositiveValueMap._set(valueIndex, value);
                        // Keeps the smaller value, so this map ends at the bottom of the stack.
                        if (minNegativeValue == null || (double) minNegativeValue > value) valueIndexToMinNegativeValueMap._set(valueIndex, value);
                    }
                }
            }
            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var valueIndex = pointView._getXValueIndex();
                    var stackValue = pointView._getDisplayValue();
                    double value =0d;
                    double previousValue =0d;

                    if (stackValue != null)
                    {
                        if(stackValue.value != null)
                        {
                            value = (double)stackValue.value;
                        }
                        if(stackValue.previous != null)
                        {
                            previousValue = (double)stackValue.previous;
                        }
                    }
                    var percentageValue = valueIndexToMinPositiveValueMap._get(valueIndex);
                    var percentageMaxNagativeValue = valueIndexToMinNegativeValueMap._get(valueIndex);
                    // Scale is the full span of the stack. Example: segments 0–3, 3–5 and 0–(-1)
                    // give max 5 and min -1, so scale is 6 and the display values become 0.5,
                    // about 0.83 and about -0.17.
                    var scale = _Utility._toNonNullNumber(percentageValue, 0) - _Utility._toNonNullNumber(percentageMaxNagativeValue, 0);
                    // A zero span would divide by zero, so those points keep their stacked values.
                    if (scale != 0)
                    {
                        if (stackValue != null && stackValue.previous != null)
                        {
                            pointView._setPreviousDisplayValue(previousValue / scale);
                        }
                        // A point with no display value still reaches here with value 0, so when
                        // the scale is nonzero its display value becomes 0.
                        pointView._setDisplayValue(value / scale);
                    }
                }
            }
        }
    }
}
