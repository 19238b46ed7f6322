/*
 * Group view for an Hloc plot that turns each series in the group into an Hloc series view owned
 * by this group.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ICartesianSeriesView>
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class,ICartesianGroupData
    {
        public _HlocGroupView(TOwnerView ownerView, TData data) : base(ownerView, data) { }

        protected override ICartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            // The index argument is not used here.
            return new _HlocSeriesView<_HlocGroupView<TOwnerView, TData>>(this, data);
        }
    }
}
