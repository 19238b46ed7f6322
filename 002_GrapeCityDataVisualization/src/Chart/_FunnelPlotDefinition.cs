using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _FunnelPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
	{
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
