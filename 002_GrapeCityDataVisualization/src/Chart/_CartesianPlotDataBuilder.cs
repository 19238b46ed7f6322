/*
 * Turns a cartesian plot definition plus a data source into an initialized plot data model,
 * choosing a category, XY or single-value model from the definition's encodings. The public entry
 * calls the protected factory, then initializes whatever model comes back. Subclasses can override
 * each model kind separately.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotDataBuilder<TPlotDefinition> : IPlotDataBuilder<TPlotDefinition> where TPlotDefinition : class, ICartesianPlotDefinition, IPlotDefinitionWithSupportMirror
    {
        public IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // A null data source yields no plot data, and a null model from the factory is
            // returned without initialization.
            if(dataSource!= null)
            {
                var plotDataModel = _createData(plotDefinition, dataSource);
                if(plotDataModel != null)
                {
                    plotDataModel._initialize();
                }
                return plotDataModel;
            }
            return null;
        }

        protected virtual IPlotData _createData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // The order matters: a category encoding wins even if every value encoding is XY
            // style, and the value encodings are checked only when there is no category encoding.
            var categoryEncodingDefinition = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            if (categoryEncodingDefinition != null)
            {
                return _createCategoryData(plotDefinition, categoryEncodingDefinition, dataSource);
            }

            // For example, two value encodings where one is XY style and one is not fall through
            // to the single-value model.
            if (plotDefinition._getGenericEncodingsDefinition()._getValueEncodingDefinitions().every(a => a is IXyStyleValueEncodingDefinition))
            {
                return _createXyData(plotDefinition, dataSource);
            }

            return _createSingleValueData(plotDefinition, dataSource);
        }

        protected virtual IPlotData _createCategoryData(TPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
        {
            return new _CartesianCategoryPlotDataModel<TPlotDefinition>(plotDefinition, dataSource, categoryEncodingDefinition);
        }

        protected virtual IPlotData _createSingleValueData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _CartesianSingleValuePlotDataModel<TPlotDefinition>(plotDefinition, dataSource);
        }

        protected virtual IPlotData _createXyData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _CartesianXyPlotDataModel<TPlotDefinition>(plotDefinition, dataSource);
        }
    }
}
