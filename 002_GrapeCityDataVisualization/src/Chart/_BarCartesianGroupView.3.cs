/*
 * Specializes the cartesian group view for bars by overriding its series-view factory, so each
 * series data becomes a bar series view owned by this group.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BarCartesianGroupView<TDefinition, TOwnerView, TData> : _BaseCartesianGroupView<TDefinition, TOwnerView, TData, IBarCartesianSeriesView>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition>
        where TData : class, ICartesianGroupData
    {
        public _BarCartesianGroupView(TOwnerView ownerView, TData data) : base(ownerView, data)
        {
        }

        protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            // This group is passed as owner so bar views can reach group state, such as the y-axis
            // view whose scale bar data labels check.
            return new _BarCartesianSeriesView<TDefinition, _BarCartesianGroupView<TDefinition, TOwnerView, TData>>(this, data);
        }
    }
}
