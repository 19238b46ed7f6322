/*
 * Supplies the stock-specific parts of a cartesian plot definition. Encodings and plot data each
 * come from a new stock builder that receives this definition, and the coordinate system type
 * reports the stock plot constant.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseStockPlotDefinition<TOwner> : _BaseCartesianPlotDefinition<TOwner> where TOwner : ILayoutDefinition
    {

        protected override ICartesianEncodingsDefinition _createEncodingsDefinition(IPlotEncodingsOption option)
        {
            return new _StockEncodingsDefinitionBuilder()._buildEncodingsDefinition(this, option);
        }

        protected override IPlotData _createPlotData(IDataSource dataSource)
        {
            return new _StockPlotDataBuilder()._buildPlotData(this, dataSource);
        }

        public override string _getCoordinateSystemType()
        {
            return _ConstPlotType.Stock;
        }
    }
}
