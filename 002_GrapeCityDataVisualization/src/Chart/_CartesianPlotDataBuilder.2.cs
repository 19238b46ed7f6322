/*
 * Turns a Cartesian plot definition and a data source into a plot data model. The public build
 * method lets _createData pick the model kind and then initializes the model before returning it.
 * The three protected virtual factories let subclasses substitute the model used for each kind.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianPlotDataBuilder<TPlotDefinition> : IPlotDataBuilder<TPlotDefinition> where TPlotDefinition : ICartesianPlotDefinition
    {
        public IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // Without a data source there is no plot data: null is returned and no model is
            // created.
            if (dataSource == null)
                return null;

            IPlotData a = _createData(plotDefinition, dataSource);
            // Initialization runs only when a model was created, so a factory that returns null
            // passes null through.
            if (a != null)
                a._initialize();
            return a;
        }

        protected IPlotData _createData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
        {
            // A category encoding takes precedence: if one exists, category data is built and the
            // value encodings are not examined.
            ICartesianHierarchicalCategoryEncodingDefinition a = plotDefinition._getGenericEncodingsDefinition()._getCartesianCategoryEncodingDefinition();
            if (a != null)
            {
                return _createCategoryData(plotDefinition, a, dataSource);
            }
            IValueEncodingDefinition[] b = plotDefinition._getGenericEncodingsDefinition()._getValueEncodingDefinitions();
            // Xy data needs every value encoding to be xy-style; e.g. one xy-style and one plain
            // encoding fall through to single-value data.
            if (GrapeCity.DataVisualization.TypeScript.ArrayExtension.every<IValueEncodingDefinition>(b, x => x is IXyStyleValueEncodingDefinition) == true)
                return _createXyData(plotDefinition, dataSource);
            return _createSingleValueData(plotDefinition, dataSource);
        }

        protected virtual IPlotData _createCategoryData(ICartesianPlotDefinition plotDefinition, ICartesianHierarchicalCategoryEncodingDefinition categoryEncodingDefinition, IDataSource dataSource)
        {
            // Only the category factory receives the encoding definition found in _createData.
            return new _CartesianCategoryPlotDataModel<ICartesianPlotDefinition>(plotDefinition, dataSource, plotDefinition._pluginCollection, categoryEncodingDefinition);
        }

        protected virtual IPlotData _createSingleValueData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _CartesianSingleValuePlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection);
        }

        protected virtual IPlotData _createXyData(ICartesianPlotDefinition plotDefinition, IDataSource dataSource)
        {
            return new _CartesianXyPlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection);
        }
    }
}
