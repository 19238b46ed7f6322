/*
 * Pie layout that reuses the bar layout after flagging negative-valued points as filtered.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _PiePlotLayout : _BarPlotLayout
    {
        public override void _layout(ICartesianPlotView plotView)
        {
            // Runs before base._layout, so the filter flags are already set when the bar layout
            // runs.
            this._removeZeroOrNegativeValues(plotView);
            base._layout(plotView);
        }

        private void _removeZeroOrNegativeValues(ICartesianPlotView plotView)
        {
            // Visits groups, then their series, then each point view; the lambdas ignore their
            // context arguments.
            plotView._traverseCartesianGroupView<ITraverseContext>((groupView, groupContext) =>
            {
                groupView._traverseCartesianSeriesView<ITraverseContext>((seriesView, seriesContext) =>
                {
                    foreach (var pointView in seriesView._getCartesianPointViews())
                    {
                        var value = pointView._value();
                        if (value == null)
                        {
                            continue;
                        }
                        // Only strictly negative values are filtered. Zero and null values are
                        // left as they are, and this pass only sets the flag, never clears it.
                        if (value < 0D)
                        {
                            pointView._setFilter(true);
                        }
                    }
                }, null);
            }, null);
        }
    }
}
