/*
 * Line-style series view for xy parallel plots. All of its behaviour comes from the base line
 * series view, and this class only decides which point view the base creates for each category
 * value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParalleSeriesView<TOwnerView>
        : _BaseLineParalleSeriesView<IParallelPlotDefinition, TOwnerView, IParallelSeriesData, ISymbolParallelPointView>
        where TOwnerView : class, IXyParallelPlotView, IWithDefinition<IParallelPlotDefinition>
    {
        public _LineXyParalleSeriesView(TOwnerView plotView, IParallelSeriesData series)
            : base(plotView, series)
        {
        }

        protected override ISymbolParallelPointView _createPointView(IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
        {
            return new _LineXyParallelPointView<_LineXyParalleSeriesView<TOwnerView>>(this, categoryValue, pointDataModel);
        }
    }
}
