/*
 * Bar layout whose stacking runs over the series in reverse order before the base bar-layout
 * stacking is applied.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;
using static GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _BELROVANAccumulatePlotLayout : _BarPlotLayout
    {
        protected override void _stack(List<ICartesianSeriesView> seriesViews, string stack, string previous)
        {
            // Reversal is done on a copy from slice().
            seriesViews = seriesViews.slice().reverse();
            base._stack(seriesViews, stack, previous);
        }
    }
}
