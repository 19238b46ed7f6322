/*
 * Sums the series view counts of every cartesian group view the plot view's traversal visits,
 * using one shared context as the running total.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotViewUtility
    {
        public static int _calculateSeriesViewCount(ICartesianPlotView plotView)
        {
            var context = new _CalculateSeriesViewCountContext();
            plotView._traverseCartesianGroupView((view, ctx) =>
            {
                ctx.Count += view._getSeriesViewCount();
            }, context);

            return context.Count;
        }
    }
}
