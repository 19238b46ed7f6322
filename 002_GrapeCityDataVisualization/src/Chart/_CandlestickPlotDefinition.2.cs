/*
 * Defines the candlestick plot. The constructor passes its owner layout, data schema and plot
 * option to the shared stock-plot base together with a stock legend-symbol builder, and later
 * builds a candlestick view for each plot data.
 */
namespace GrapeCity.DataVisualization.Chart
{
	// (75,1)-(87,2)
	public class _CandlestickPlotDefinition<TOwner> : _BaseStockPlotDefinition<TOwner>, ICandlestickPlotDefinition, ICartesianPlotDefinition, IGenericPlotDefinition<ICartesianEncodingsDefinition>, IPlotDefinition, IDefinition, GrapeCity.DataVisualization.Options.IWithDvConfigOption, GrapeCity.DataVisualization.Options.IWithPlotAreaOption, IWithLegendOptionPicker, IWithPaletteColorProvider where TOwner : class, ILayoutDefinition
	{
		/// <summary>
		/// Each definition gets its own new stock legend-symbol builder.
		/// </summary>
		public _CandlestickPlotDefinition(TOwner layoutDefinition, IDataSchema schema, GrapeCity.DataVisualization.Options.IPlotOption option) : base(layoutDefinition, schema, option, new _StockLegendSymbolViewBuilder()) // (78,3)-(80,22)
		{
		}
		/// <summary>
		/// The plot data is cast with "as", so data that is not ICartesianPlotData reaches the view
		/// as null rather than failing here.
		/// </summary>
		protected override IPlotView _createPlotView(IPlotListLayoutView ownerView, IPlotData plotData) // (82,3)-(84,4)
		{
			// (83,4)-(83,84)
			return new _CandlestickPlotView<IPlotListLayoutView>(ownerView, this, plotData as ICartesianPlotData);
		}
	}
}
