/*
 * Parallel line plot view for an XY plot list layout, whose only own behavior is the series view
 * factory: each series view it creates is a _LineXyParalleSeriesView bound to this plot and the
 * given series data.
 */
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPlotView<TOwnerView>
         : _XyParallelPlotView<TOwnerView, ILineParalleSeriesView, IParallelPlotDefinition, IParallelPlotData>, ILineXyParallelPlotView where TOwnerView : IPlotListLayoutView
    {
        public _LineXyParallelPlotView(TOwnerView layoutView, IParallelPlotDefinition definition, IParallelPlotData plotData)
            : base(layoutView, definition, plotData)
        {

        }
        protected override ILineParalleSeriesView _createSeriesView(IParallelSeriesData series)
        {
            return new _LineXyParalleSeriesView(this, series);
        }
    }

}
