/*
 * Computes the start value (previous) and end value (display) of each point for waterfall layout.
 * In cluster mode each series keeps its own running sum, which restarts at "Total" points. In
 * stack mode, values are first summed across series at each x index and then raised by the totals
 * of earlier indices. Percentage mode does nothing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotLayoutPolicy : _CartesianPlotLayoutPolicy
    {
        protected override void _cluster(List<ICartesianSeriesView> seriesViews, string cluster, string previous)
        {
            IWaterfallPointView waterfallPoint = default;
            double? value = default;
            foreach (var seriesView in seriesViews) {
                // The sum is kept per series and starts as null, so the first point of each series
                // gets a null start.
                double? total = null;
                foreach (var pointView in seriesView._filterPointViews()) {
                    if (pointView is IWaterfallPointView) {
                        waterfallPoint = pointView as IWaterfallPointView;
                        value = pointView._value();
                        // A "Total" point drops the sum, so its bar has a null start and ends at
                        // its own value. For example, values 10, -3 and a total of 7 give ends 10,
                        // 7, 7 with starts null, 10, null.
                        if (waterfallPoint._getWaterfallPointType() == "Total") {
                            total = null;
                        }
                        pointView._setPreviousDisplayValue(total);
                        if (total == null) {
                            total = 0;
                        }
                        // Points that are not IWaterfallPointView are skipped and add nothing. A
                        // missing value is passed through _toNonNullNumber with fallback 0.
                        total = total + _Utility._toNonNullNumber(value, 0);
                        pointView._setDisplayValue(total);
                    }
                }
            }
        }
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            List<double?> seriesTotals = ArrayExtension.initialize<double?>(new List<double?>(), seriesViews.Count);
            // indexTotals holds, for each x index, the sum of values over every series processed
            // so far.
            _Map<double?, double?> indexTotals = new _Map<double?, double?>();
            ArrayExtension.forEach(seriesViews, (seriesView, seriesIndex) => {
                foreach (var pointView in seriesView._filterPointViews()) {
                    var xIndex = pointView._getXValueIndex();
                    var value = pointView._value();
                    if (value == null) {
                        value = 0;
                    }
                    if (ArrayExtension.get(seriesTotals, seriesIndex) == null) {
                        ArrayExtension.set(seriesTotals, seriesIndex, value);
                    } else {
                        ArrayExtension.set(seriesTotals, seriesIndex, ArrayExtension.get(seriesTotals, seriesIndex).Value + value.Value);
                    }
                    // The first point at an x index gets no start from this pass. Later points at
                    // that index start where the sum stood: for example, values 2 then 3 give ends
                    // 2 and 5, and the second point starts at 2.
                    var current = indexTotals._get(xIndex);
                    if (current != null) {
                        pointView._setPreviousDisplayValue(current);
                    }
                    if (current == null) {
                        indexTotals._set(xIndex, value);
                    } else {
                        indexTotals._set(xIndex, current.Value + value.Value);
                    }
                    pointView._setDisplayValue(indexTotals._get(xIndex));
                }
            });
            foreach (var seriesView in seriesViews) {
                foreach (var pointView in seriesView._filterPointViews()) {
                    var xIndex = pointView._getXValueIndex();
                    var displayValue = pointView._getDisplayValue();
                    double? previousValue = default;
                    double? value = default;
                    // A point without a display value ends with both start and end equal to the
                    // offset.
                    if (displayValue != null) {
                        previousValue = displayValue.previous;
                        if (previousValue == null) {
                            previousValue = 0;
                        }
                        value = displayValue.value;
                    }
                    // The offset adds the final totals of indices xIndex−1 down to 1. For example,
                    // with totals 4 at index 1 and 6 at index 2, a point at index 3 is raised by
                    // 10, while points at indices 0 and 1 are not raised.
                    var offset = 0.0;
                    if (xIndex != null) {
                        for (var k = xIndex.Value - 1; k > 0; k--) {
                            var indexTotal = indexTotals._get(k);
                            if (indexTotal != null) {
                                offset += indexTotal.Value;
                            }
                        }
                    }
                    previousValue = _Utility._toNonNullNumber(previousValue, 0) + offset;
                    pointView._setPreviousDisplayValue(previousValue);
                    value = _Utility._toNonNullNumber(value, 0) + offset;
                    pointView._setDisplayValue(value);
                }
            }
        }
        protected override void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
        }
    }
}
