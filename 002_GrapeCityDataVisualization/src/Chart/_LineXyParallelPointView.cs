
/*
 * Point view for XY parallel line series; it adds no behaviour to the XY symbol point view and
 * only narrows the owner to a line series with a definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineXyParallelPointView<TOwnerView> : _XySymbolParallelPointView<TOwnerView>
        where TOwnerView : class,
        ILineParalleSeriesView<ISymbolParallelPointView>,
        IWithDefinition<IParallelPlotDefinition>
    {
        public _LineXyParallelPointView(TOwnerView seriesView, IParallelCategoryValueModel categoryValue, IParallelPointData pointDataModel)
            :base(seriesView, categoryValue, pointDataModel)
        {

        }
    }
}
