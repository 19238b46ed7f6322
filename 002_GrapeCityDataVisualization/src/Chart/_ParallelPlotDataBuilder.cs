/*
 * Picks and builds the data model for a parallel plot from its value encodings, then initializes
 * it. The kind of the first encoding decides the model: a parallel value encoding gives a value
 * model, and an aggregate encoding with a category encoding gives a category model. Otherwise any
 * aggregate encodings give an aggregate-values model.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotDataBuilder<TPlotDefinition> : IPlotDataBuilder<TPlotDefinition>
        where TPlotDefinition : class, IParallelPlotDefinition
    {
        public IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var plotData = _createData(plotDefinition, dataSource);
            // _createData can return null, so _initialize runs only on a built model and null is
            // passed through to the caller.
            if (plotData != null)
            {
                plotData._initialize();
            }

            return plotData;
        }

        protected IPlotData _createData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var encodings = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;
            // With no value encodings there is nothing to plot, so no model is built.
            if (encodings.Length == 0)
            {
                return null;
            }

            var first = encodings[0];
            // Collects every aggregate encoding, not only the first, for the aggregate-values case
            // below.
            var aggregateList = encodings.filter(a => a is IAggregateValueEncodingDefinition).asArray<IAggregateValueEncodingDefinition>();
            if (first is IParallelValueEncodingDefinition)
            {
                return new _ParallelValuePlotDataModel(plotDefinition, dataSource, first as IParallelValueEncodingDefinition);
            }
            else if (first is IAggregateValueEncodingDefinition && plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
            {
                return new _ParallelCategoryPlotDataModel<TPlotDefinition>(
                                                                    plotDefinition,
                                                                    dataSource,
                                                                    first as IAggregateValueEncodingDefinition,
                                                                    plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition());
            }
            else if (aggregateList.Count > 0)
            {
                return new _ParallelAggregateValuesPlotDataModel(plotDefinition, dataSource, aggregateList, plotDefinition._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition());
            }

            // Reached only when the first encoding is neither kind and no aggregate encoding
            // exists anywhere in the list.
            return null;
        }
    }
}
