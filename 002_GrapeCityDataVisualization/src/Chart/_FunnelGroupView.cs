/*
 * Builds the series views of a funnel group, turning each series data item into a funnel series
 * view owned by this group.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace GrapeCity.DataVisualization.Chart {
    public class _FunnelGroupView<TDefinition, TOwnerView, TData> : _BaseCartesianGroupView<TDefinition, TOwnerView, TData, IBarCartesianSeriesView>
        where TDefinition : class, ICartesianPlotDefinition
        where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition>
        where TData : class, ICartesianGroupData {
        public _FunnelGroupView(TOwnerView ownerView, TData data)
          : base(ownerView, data) {
        }
    
        /// <summary>
        /// Every series in the group becomes the same funnel series type, typed with this group as
        /// its owner view.
        /// </summary>
        protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index) {
            return new _FunnelSeriesView<TDefinition, _FunnelGroupView<TDefinition, TOwnerView, TData>>(this, data);
        }
    }
}
