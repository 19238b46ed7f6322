/*
 * Scatter group view that supplies its base with a factory making one scatter series view per
 * series data, owned by this group.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _ScatterCartesianGroupView : _BaseCartesianGroupView<ICartesianPlotView, IScatterCartesianSeriesView>
    {
        public _ScatterCartesianGroupView(IScatterCartesianPlotView ownerView, ICartesianGroupData dataModel) : base(ownerView, dataModel)
        {
        }

        protected override IScatterCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            // The index argument is ignored.
            return new _ScatterCartesianSeriesView(this, data);
        }
    }
}
