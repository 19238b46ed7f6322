/*
 * Cartesian group view for bar series: it overrides the base group's series-view factory so each
 * series view made for this group is a bar series view owned by it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _BarCartesianGroupView : _BaseCartesianGroupView<ICartesianPlotView, IBarCartesianSeriesView>
	{
		public _BarCartesianGroupView(ICartesianPlotView ownerView, ICartesianGroupData dataModel)
			: base(ownerView, dataModel)
		{
		}

		#region IBarCartesianGroupView

		#region extended primitives

		protected override IBarCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
		{
			// The index is not passed on.
			return new _BarCartesianSeriesView(this, data);
		}

		#endregion extended primitives

		#endregion
	}
}
