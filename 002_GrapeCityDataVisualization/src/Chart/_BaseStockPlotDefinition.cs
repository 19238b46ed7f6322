/*
 * Supplies the stock-specific parts of a Cartesian plot definition. Encodings are built by a stock
 * encodings builder, and plot data by a stock data builder that reads the given data source. The
 * coordinate system is reported as Cartesian.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public abstract class _BaseStockPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : class, ILayoutDefinition
	{
		protected _BaseStockPlotDefinition(TOwner layoutDefinition, IDataSchema schema, IPlotOption option, ILegendSymbolViewBuilder legendSymbolViewBuilder)
			: base(layoutDefinition, schema, option, legendSymbolViewBuilder)
		{
		}

		protected override ICartesianEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
		{
			// A fresh builder is created on each call and receives this definition together with
			// the encodings option.
			return new _StockEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
		}

		protected override IPlotData _createPlotData(IDataSource dataSource)
		{
			return new _StockPlotDataBuilder<_BaseStockPlotDefinition<TOwner>>()._buildPlotData(this, dataSource);
		}

		public override string _getCoordinateSystemType()
		{
			return _ConstantStrings.CartesianCoordinateSystem;
		}
	}
}
