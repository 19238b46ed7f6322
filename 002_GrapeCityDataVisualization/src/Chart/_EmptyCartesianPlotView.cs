/*
 * Cartesian plot view that creates no group views and does its layout with a fresh
 * _CartesianPlotLayoutPolicy.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _EmptyCartesianPlotView<TOwnerView> : _BaseCartesianPlotView<TOwnerView, ICartesianPlotDefinition, ICartesianPlotData, ICartesianGroupView> where TOwnerView : class, IPlotListLayoutView
	{
		public _EmptyCartesianPlotView(TOwnerView ownerView, ICartesianPlotDefinition definition, ICartesianPlotData plotData) : base(ownerView, definition, plotData)
		{
		}

		/// <summary>
		/// Returns null for every group, whatever the data or index.
		/// </summary>
		protected override ICartesianGroupView _createCartesianGroupView(ICartesianGroupData data, int index)
		{
			return null;
		}

		/// <summary>
		/// A new policy object is made on each call.
		/// </summary>
		protected override ICartesianPlotLayoutPolicy _createDefaultPlotLayoutPolicy()
		{
			return new _CartesianPlotLayoutPolicy();
		}
	}
}
