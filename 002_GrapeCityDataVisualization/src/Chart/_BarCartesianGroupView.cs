/*
 * Bar-chart group view for Cartesian plots: it keeps the shared Cartesian group logic of its base
 * and only decides which series view is created, so series views made here are bar series views.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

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

        /// <summary>
        /// The index parameter is not used; the new bar series view receives this group as its
        /// owner view together with the series data.
        /// </summary>
        protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
        {
            return new _BarCartesianSeriesView<TDefinition, _BarCartesianGroupView<TDefinition, TOwnerView, TData>>(this, data);
        }
    }

}
