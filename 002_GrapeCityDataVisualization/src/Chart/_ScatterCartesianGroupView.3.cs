/*
 * Scatter group view that reuses the shared Cartesian group behaviour and only chooses the series
 * view type. For each series data it builds one scatter series view, with this group as its owner.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianGroupView<TOwnerView, TData> : _BaseCartesianGroupView<ICartesianPlotDefinition, TOwnerView, TData, ICartesianSeriesView>
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class, ICartesianGroupData
    {
        public _ScatterCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView, data) {
        }

        /// <summary>
        /// The index argument is not passed on, so a series view receives only its owner and its
        /// data.
        /// </summary>
        protected override ICartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _ScatterCartesianSeriesView<_ScatterCartesianGroupView<TOwnerView, TData>>(this, data);
        }
    }
}
