/*
 * Chooses the stock plot data model for each Cartesian data shape. Category-encoded data and XY
 * data each get a stock-specific model built with the definition's plugin collection.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _StockPlotDataBuilder : _CartesianPlotDataBuilder<ICartesianPlotDefinition>
    {
        protected override IPlotData _createCategoryData(ICartesianPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
        {
            return new _StockCartesianCategoryPlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection, categoryEncodingDefinition);
        }
        protected override IPlotData _createSingleValueData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // Stock plots build no single-value data model, so this branch always yields null.
            return null;
        }
        protected override IPlotData _createXyData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _StockCartesianXyPlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection);
        }
    }
}
