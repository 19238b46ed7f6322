/*
 * Plot definition that creates an _EmptyCartesianPlotView for cartesian plot data and no view
 * otherwise. It passes no legend symbol view builder to the base.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _EmptyCartesianPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
	{
		public _EmptyCartesianPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option) : base(layoutDefinition, schema, option, null)
		{
		}

		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData)
		{
			// Plot data that is not cartesian yields null.
			if (plotData is ICartesianPlotData)
			{
				return new _EmptyCartesianPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
			}
			return null;
		}
	}
}
