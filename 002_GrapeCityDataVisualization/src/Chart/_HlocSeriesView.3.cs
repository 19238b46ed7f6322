/*
 * Cartesian series view for high-low-open-close data that creates an HLOC point view for each
 * point data.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HlocSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, IHlocPointView> where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _HlocSeriesView(TOwnerView ownerView, ICartesianSeriesData data) : base(ownerView, data)
        {
        }

        protected override IHlocPointView _createPointView(ICartesianPointData data)
        {
            // The point data is cast to stock value data, and the number of point views already
            // held is passed along with it.
            return new _HlocPointView<_HlocSeriesView<TOwnerView>>(this, data as IStockValuePointData, _getPointViews().Count);
        }
    }
}
