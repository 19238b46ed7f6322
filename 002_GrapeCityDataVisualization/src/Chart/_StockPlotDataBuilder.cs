/*
 * Supplies the stock-specific data models for a Cartesian plot. Category-encoded data and XY data
 * each get a stock data model. Single-value data yields null, so no plot data is produced for that
 * case.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPlotDataBuilder<TPlotDefinition> : _CartesianPlotDataBuilder<TPlotDefinition> where TPlotDefinition : class, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror
    {
        protected override IPlotData _createCategoryData(TPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
        {
            return new _StockCartesianCategoryPlotDataModel<TPlotDefinition>(plotDefinition, dataSource, categoryEncodingDefinition);
        }

        protected override IPlotData _createSingleValueData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // Returning null means a stock plot has no single-value data model.
            return null;
        }

        protected override IPlotData _createXyData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _StockCartesianXyPlotDataModel<ICartesianPlotDefinition>(plotDefinition, dataSource);
        }
    }
}
