/*
 * Waterfall group view that differs from the base cartesian group view only in the series views it
 * creates.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WaterfallGroupView<TDefinition, TOwnerView, TData> : _BaseCartesianGroupView<TDefinition, TOwnerView, TData, IBarCartesianSeriesView>
		where TDefinition : class, IWaterfallPlotDefinition
		where TOwnerView : class, ICartesianPlotView, IWithDefinition<TDefinition>
		where TData : class, ICartesianGroupData
	{
		public _WaterfallGroupView(TOwnerView ownerView, TData data)
			: base(ownerView, data)
		{
		}

		/// <summary>
		/// Each series view is owned by this group; the index argument is not passed on to it.
		/// </summary>
		protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
		{
			return new _WaterfallSeriesView<TDefinition, _WaterfallGroupView<TDefinition, TOwnerView, TData>>(this, data);
		}
	}
}
