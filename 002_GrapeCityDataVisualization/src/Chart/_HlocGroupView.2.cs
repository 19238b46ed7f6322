/*
 * Group view for HLOC plots: each series in the group's data gets its own HLOC series view, owned
 * by this group.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocGroupView : _BaseCartesianGroupView<ICartesianPlotView, ICartesianSeriesView>
    {
        public _HlocGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {
        }

        protected override ICartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _HlocSeriesView(this, data);
        }
    }
}
