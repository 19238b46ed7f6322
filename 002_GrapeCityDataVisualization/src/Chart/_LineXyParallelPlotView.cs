/*
 * Lays out a Cartesian parallel line plot. The base XY parallel view handles layout, while this
 * class supplies a line series view for each series data it is asked to build and exposes the
 * resulting list.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPlotView<TOwnerView> :
        _BaseXyParallelPlotView<
            TOwnerView,
            IParallelPlotDefinition,
            IParallelPlotData,
            ILineParalleSeriesView<ISymbolParallelPointView>>,
            IWithSeriesViews<ILineParalleSeriesView<ISymbolParallelPointView>>
        where TOwnerView : class, IPlotListLayoutView
    {
        public _LineXyParallelPlotView(TOwnerView ownerView, IParallelPlotDefinition definition, IParallelPlotData plotData):
        base( ownerView, definition, plotData)
        {

        }
        public IReadOnlyList<ILineParalleSeriesView<ISymbolParallelPointView>> _getSeriesViews()
        {
            return _seriesViews;
        }

        protected override ILineParalleSeriesView<ISymbolParallelPointView> _createSeriesView(IParallelSeriesData series)
        {
            // Each series view is owned by this plot view.
            return new _LineXyParalleSeriesView<_LineXyParallelPlotView<TOwnerView>>(this, series);
        }
    }
}
