/*
 * Specializes the generic parallel line series view for XY parallel plots, so that every point
 * view this series creates is an XY parallel point view.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParalleSeriesView :
        _LineParalleSeriesView<ILineXyParallelPlotView, ISymbolParallelPointView, IParallelSeriesData>
    {

        public _LineXyParalleSeriesView(
            ILineXyParallelPlotView plotView,
            IParallelSeriesData series
        ) : base(plotView, series)
        { 
        }

        protected override ISymbolParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            // The new point view gets this series view as its owner, together with its category
            // value and its point data.
            return new _LineXyParallelPointView(this, categoryValue, pointDataModel);
        }
    }
}
