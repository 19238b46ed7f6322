/*
 * Computes stacked and percentage-stacked display values for bar series, keyed by each point's
 * x-value index. _stack keeps separate running totals for non-negative and negative values, so
 * positive bars grow upward from zero and negative bars grow downward. For each point it writes a
 * previous (base) value and a display (top) value. _percentage reads those display values back, so
 * it expects stacking to have run first, and rescales them by the spread between the largest and
 * smallest value seen at each index. buildPlotLayout hands out this layout only for bar plot
 * views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using System;
    using GrapeCity.DataVisualization.TypeScript;
    using ns128 = GrapeCity.DataVisualization.Chart._CartesianPointViewRectangleAttachmentAgent;

    /// <summary>
    /// _BarPlotLayout
    /// </summary>
    public class _BarPlotLayout : _CartesianPlotLayout, ICartesianPlotLayoutBuilder, IQueryInterface
    {
        /// <summary>
        /// Points are visited series by series in list order, so earlier series sit lower in each
        /// stack. Example at one index with values 3, -2 and 4 across three series: 3 gets base
        /// null and top 3; -2 uses the negative map and gets base null and top -2; 4 gets base 3
        /// and top 7.
        /// </summary>
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            var topStack = new _Map<Nullable<double>, Nullable<double>>();
            var topStackNegative = new _Map<Nullable<double>, Nullable<double>>();
            foreach (var sView in seriesViews)
            {
                foreach (var pt in sView._filterPointViews())
                {
                    Nullable<double> index = pt._getXValueIndex();
                    Nullable<double> newItemY = pt._value();
                    Nullable<double> top = null;
                    // A missing value stacks as zero height, so it takes the current top and
                    // leaves the running total unchanged.
                    if (!newItemY.HasValue)
                    {
                        newItemY = 0;
                    }
                    if (newItemY >= 0)
                    {
                        top = topStack._get(index);
                        // Range points get an explicit base of 0 when nothing is stacked below
                        // them yet, while other points keep a null base in that case.
                        if (pt._isRangePointView())
                        {
                            if (!top.HasValue)
                            {
                                top = 0;
                            }
                        }
                        newItemY = newItemY + (top.HasValue ? top.Value : 0);
                        topStack._set(index, newItemY);
                    }
                    else
                    {
                        top = topStackNegative._get(index);
                        if (pt._isRangePointView())
                        {
                            if (!top.HasValue)
                            {
                                top = 0;
                            }
                        }
                        newItemY = newItemY + (top.HasValue ? top.Value : 0);
                        topStackNegative._set(index, newItemY);
                    }
                    pt._setPreviousDisplayValue(top);
                    pt._setDisplayValue(newItemY);
                }
            }
        }
        protected override void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
            var maxStack = new _Map<Nullable<double>, Nullable<double>>();
            var minStack = new _Map<Nullable<double>, Nullable<double>>();
            double total;
            Nullable<double> minValue;
            Nullable<double> maxValue;
            foreach (var sView in seriesViews)
            {
                foreach (var pt in sView._filterPointViews())
                {
                    Nullable<double> index = pt._getXValueIndex();
                    var newItemYs = new List<double> { };
                    var stackValue = pt._getDisplayValue();
                    if (stackValue != null)
                    {
                        double pValue = 0.0;
                        double cValue = 0.0;
                        if (stackValue.value.HasValue)
                        {
                            cValue = stackValue.value.Value;
                        }
                        if (stackValue.previous.HasValue)
                        {
                            pValue = stackValue.previous.Value;
                        }
                        ArrayExtension.push<double>(newItemYs, new[] { pValue });
                        ArrayExtension.push<double>(newItemYs, new[] { cValue });
                    }

                    // Both the base and the top enter the min and max, with a null base counted as
                    // 0, so the zero line is counted in the range for these points.
                    foreach (var newItemY in newItemYs)
                    {
                        maxValue = maxStack._get(index);
                        minValue = minStack._get(index);
                        if (!maxValue.HasValue || maxValue.Value < newItemY)
                        {
                            maxStack._set(index, newItemY);
                        }

                        if (!minValue.HasValue || minValue.Value > newItemY)
                        {
                            minStack._set(index, newItemY);
                        }
                    }
                }
            }

            // update again as we only have final min max value till now.
            foreach (var sView in seriesViews)
            {
                foreach (var pt in sView._filterPointViews())
                {
                    Nullable<double> index = pt._getXValueIndex();
                    maxValue = maxStack._get(index);
                    minValue = minStack._get(index);
                    // Example: tops 7 and -2 with bases 0 and 3 give max 7, min -2 and total 9, so
                    // the top 7 becomes 7/9 and its base 3 becomes 3/9. A missing max or min
                    // counts as 0.
                    total = (maxValue.HasValue ? maxValue.Value : 0) - (minValue.HasValue ? minValue.Value : 0);
                    // When total is 0, because the index had no values or they were all equal, the
                    // point keeps its stacked values rather than dividing by zero.
                    if (total != 0)
                    {
                        var value = 0.0;
                        var displayValue = pt._getDisplayValue();
                        if (displayValue != null)
                        {
                            if (displayValue.value.HasValue)
                            {
                                value = displayValue.value.Value;
                            }
                            if (displayValue.previous.HasValue)
                            {
                                // A null base stays null and is not rescaled.
                                pt._setPreviousDisplayValue(displayValue.previous.Value / total);
                            }
                        }

                        // A point without a display value still gets 0 as its display value here.
                        pt._setDisplayValue(value / total);
                    }
                }
            }
        }
        public override ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<GrapeCity.DataVisualization.Options.IConfigPluginOption> pluginOptions)
        {
            // Any other plot view yields null.
            if (plotView is IBarCartesianPlotView)
            {
                return this;
            }
            return null;
        }
    }
}
