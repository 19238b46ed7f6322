// Copies kept out of the build, moved unchanged from 4747-62147.builder.cs: the built copies stand in other files.
namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotDataBuilder : IPlotDataBuilder<IParallelPlotDefinition>
    {
        /// <summary>
        /// _initialize runs only on a model that was actually created; null passes straight through
        /// when the encodings fit no model.
        /// </summary>
        public IPlotData _buildPlotData(IParallelPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var data = _createData(plotDefinition, dataSource);
            if (data != null)
            {
                data._initialize();
            }
            return data;
        }
        /// <summary>
        /// Exactly one value encoding is required. A parallel value encoding gives a value model;
        /// an aggregate encoding gives a category model only when a category encoding exists. Zero
        /// or several encodings, or any other case, give null.
        /// </summary>
        protected IPlotData _createData(IParallelPlotDefinition plotDefinition, IDataSource dataSource)
        {
            IValueEncodingDefinition valueDefintion;
            var valueDefintitons = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
            if (valueDefintitons != null)
            {
                if (valueDefintitons.Length == 1)
                {
                    valueDefintion = valueDefintitons[0];
                    if (valueDefintion is IParallelValueEncodingDefinition)
                    {
                        return new _ParallelValuePlotDataModel(plotDefinition, dataSource, (IParallelValueEncodingDefinition)valueDefintion);
                    }
                    else if (valueDefintion is IAggregateValueEncodingDefinition)
                    {
                        if (plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                        {
                            return new _ParallelCategoryPlotDataModel(plotDefinition, dataSource, plotDefinition._pluginCollection, (IAggregateValueEncodingDefinition)valueDefintion, plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition());
                        }
                    }
                }
            }
            return null;
        }
    }
}
