/*
 * Series view for HLOC stock plots. Its only behavior of its own is building a point view for each
 * data point, passing the owning series, the point's stock values and the point's position.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart
{
    /*_ts GrapeCity.DataVisualization.Chart._HlocSeriesView*/
    public class _HlocSeriesView<TOwnerView> : _BaseCartesianSeriesView<ICartesianPlotDefinition, TOwnerView, ICartesianSeriesData, IHlocPointView>
      where TOwnerView : class, ICartesianGroupView, IWithDefinition<ICartesianPlotDefinition>
    {
        public _HlocSeriesView(TOwnerView ownerView, ICartesianSeriesData data)
            : base(ownerView, data)
        {
        }

        /*_sourceFile C2VisNet/_Plot/_Series/_HlocSeriesView.ts*/
        /*_ts protected*/
        protected override IHlocPointView _createPointView(/*_ts GrapeCity.DataVisualization.Chart.ICartesianPointData*/ICartesianPointData data)
        {
            // The index passed is the number of point views that exist at call time. Data that is
            // not IStockValuePointData reaches the point view as null through the as cast, rather
            // than throwing.
            return new _HlocPointView<_HlocSeriesView<TOwnerView>>(this, data as IStockValuePointData, _getPointViews().Count);
        }
    }
}
