/*
 * Turns raw waterfall point values into display ranges, where each point has a previous value
 * (where its bar starts) and a display value (where it ends). In the cluster layout, each series
 * keeps its own running total. In the stack layout, series are summed per x-value index, and then
 * everything is shifted up by the totals of earlier indices. The percentage layout is a no-op.
 * `buildPlotLayout` hands out this instance only for waterfall plot views.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _WaterfallPlotLayout : _CartesianPlotLayout, ICartesianPlotLayoutBuilder
    {
        protected override void _cluster(List<ICartesianSeriesView> seriesViews, string cluster, string previous)
        {
            foreach (var seriesView in seriesViews)
            {
                // Starts as null, so the first point of a series has no previous value.
                double? preValue = null;

                foreach (var pointView in seriesView._filterPointViews())
                {
                    var value = pointView._value();

                    // A "begin" point restarts the running total; for values 5, 3, then a begin
                    // point of 2, the ranges are (null, 5), (5, 8), (null, 2).
                    if (pointView._getWaterfallPointType() == "begin")
                    {
                        preValue = null;
                    }

                    pointView._setPreviousDisplayValue(preValue);

                    if (!preValue.HasValue)
                    {
                        preValue = 0;
                    }

                    // Missing values add zero, so the point becomes a flat step at the current
                    // total.
                    preValue += value.HasValue ? value.Value : 0;

                    pointView._setDisplayValue(preValue);
                }
            }
        }

        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            // Running sum for each x-value index, collected across all series in order.
            var stackMap = new _Map<double?, double?>();
            // One running total per series position, starting as null, with null values treated as
            // zero.
            var preValueList = new List<double?>().initialize<double?>(seriesViews.Count);
            double index_k;

            seriesViews.forEach((seriesView, seriesIndex) =>
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var index = pointView._getXValueIndex();
                    var value = pointView._value();

                    if (!value.HasValue)
                    {
                        value = 0;
                    }

                    if (!preValueList.get(seriesIndex).HasValue)
                    {
                        preValueList.set(seriesIndex, value);
                    }
                    else
                    {
                        preValueList.set(seriesIndex, preValueList.get(seriesIndex).Value + value.Value);
                    }

                    var preValue = stackMap._get(index);
                    // The previous value is set only when an earlier series already filled this
                    // index, so the first series at each index keeps whatever previous value it
                    // had.
                    if (preValue.HasValue)
                    {
                        pointView._setPreviousDisplayValue(preValue);
                    }

                    if (!preValue.HasValue)
                    {
                        stackMap._set(index, value);
                    }
                    else
                    {
                        stackMap._set(index, preValue.Value + value.Value);
                    }

                    // The display value is the index total including this series; with A = 3 and B
                    // = 2 at one index, A shows 3 and B shows 5 with previous 3.
                    pointView._setDisplayValue(stackMap._get(index));
                }
            });

            // Second pass: it runs after the index totals are complete and lifts each point by the
            // totals at lower indices.
            foreach (var seriesView in seriesViews)
            {
                foreach (var pointView in seriesView._filterPointViews())
                {
                    var index = pointView._getXValueIndex();
                    var displayValue = pointView._getDisplayValue();
                    double? preValue = null;
                    double? value = null;

                    if (displayValue != null)
                    {
                        preValue = displayValue.previous;

                        if (!preValue.HasValue)
                        {
                            preValue = 0;
                        }

                        value = displayValue.value;
                    }

                    double preSumValue = 0;

                    if (index.HasValue)
                    {
                        // Adds the totals at indices index-1 down to 1, excluding index 0; with
                        // totals 5 at index 1 and 4 at index 2, a point at index 2 gets an offset
                        // of 5.
                        for (index_k = index.Value - 1; index_k > 0; index_k -= 1)
                        {
                            var stackValue = stackMap._get(index_k);
                            if (stackValue.HasValue)
                            {
                                preSumValue += stackValue.Value;
                            }
                        }
                    }

                    // Missing previous and display values are taken as zero before the offset is
                    // added; in that example the index-2 range becomes (5, 9).
                    preValue = (preValue.HasValue ? preValue.Value : 0) + preSumValue;
                    value = (value.HasValue ? value.Value : 0) + preSumValue;

                    pointView._setPreviousDisplayValue(preValue);
                    pointView._setDisplayValue(value);
                }
            }
        }

        /// <summary>
        /// Left empty, so a percentage layout leaves waterfall values unchanged.
        /// </summary>
        protected override void _percentage(List<ICartesianSeriesView> seriesViews, string percentage, string previous)
        {
        }

        public override ICartesianPlotLayout buildPlotLayout(ICartesianPlotView plotView, List<Options.IConfigPluginOption> pluginOptions)
        {
            // Returning null for other plot views leaves the layout to another builder.
            if (plotView is IWaterfallPlotView)
            {
                return this;
            }

            return null;
        }
    }
}
