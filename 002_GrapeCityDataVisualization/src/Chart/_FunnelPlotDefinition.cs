/*
 * Plot definition for funnel plots. For cartesian plot data it creates a _FunnelPlotView owned by
 * the given list layout view; for other data it returns null.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _FunnelPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
	{
		/// <summary>
		/// The legend symbol view builder goes straight to the base. _FunnelPlotPlugin passes null
		/// here.
		/// </summary>
		public _FunnelPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
			: base(layoutDefinition, schema, option, legendSymbolViewBuilder)
		{
		}

		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			if (plotData is ICartesianPlotData)
			{
				return new _FunnelPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
			}
			return null;
		}
	}
}
