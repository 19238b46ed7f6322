/*
 * Cartesian group view for line plots. It passes construction to the cartesian group base and
 * supplies the factory hook that builds each series view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _LineCartesianGroupView<TOwnerView, TData> :
        _BaseCartesianGroupView<
            ICartesianPlotDefinition,
            TOwnerView, TData, ILineCartesianSeriesView
        >
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<ICartesianPlotDefinition>
        where TData : class, ICartesianGroupData
    {
        public _LineCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
        {
        }

        /// <summary>
        /// Builds a line series view owned by this group. The index argument is not used when
        /// creating it.
        /// </summary>
        protected override ILineCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _LineCartesianSeriesView<_LineCartesianGroupView<TOwnerView, TData>>(this, data);
        }
    }
}
