/*
 * Plot view for Hloc charts: on top of the base stock plot view, it builds Hloc group views for
 * the plot's groups and lays the plot out with a cartesian layout policy.
 */
using GrapeCity.DataVisualization.Chart;
namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocPlotView<TOwnerView> : _BaseStockPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView>, IHlocPlotView
        where TOwnerView : class, IPlotListLayoutView
    {
        public _HlocPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
        {
        }
        protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
        {
            // Each group view is owned by this plot view, and the index is not passed on.
            return new _HlocGroupView<_HlocPlotView<TOwnerView>, ICartesianGroupData>(this, data);
        }

        protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
        {
            // A new policy object is returned on each call.
            return new _CartesianPlotLayoutPolicy();
        }
    }
}
