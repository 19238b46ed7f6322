/*
 * Builds the data for a parallel plot by choosing a data model from the definition's parallel
 * value encodings and then initializing it. The first encoding decides the model. A parallel value
 * encoding gives a value model, and an aggregate encoding paired with a category encoding gives a
 * category model. Otherwise, any aggregate encodings are grouped into an aggregate-values model
 * together with the single-field detail. When there are no encodings, or none of these cases
 * match, the result is null and _initialize is skipped.
 */
#nullable disable

using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelPlotDataBuilder<TPlotDefinition> : IPlotDataBuilder<TPlotDefinition>
        where TPlotDefinition : class, IParallelPlotDefinition
    {
        public IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            var data = this._createData(plotDefinition, dataSource);
            if (data != null)
            {
                data._initialize();
            }

            return data;
        }

        protected IPlotData _createData(TPlotDefinition plotDefinition, IDataSource dataSource)
        {
            IReadOnlyList<IValueEncodingDefinition> valueEncodingDefinitions = plotDefinition._getGenericEncodingsDefinition()._parallelValueEncodingDefinitions;

            // An empty list returns early so that get(0) below is never reached.
            if (valueEncodingDefinitions.Count == 0)
            {
                return null;
            }

            var valueEncodingDefinition = valueEncodingDefinitions.get(0);
            // This gathers every aggregate encoding, not only the first, for the grouped model
            // used further down.
            var valueEncodingDefinitions2 = valueEncodingDefinitions
                .filter((a) => a is IAggregateValueEncodingDefinition)
                .asArray<IAggregateValueEncodingDefinition>();

            if (valueEncodingDefinition is IParallelValueEncodingDefinition)
            {
                return new _ParallelValuePlotDataModel(plotDefinition, dataSource,
                    valueEncodingDefinition as IParallelValueEncodingDefinition);
            }

            if(valueEncodingDefinition is IAggregateValueEncodingDefinition)
            {
                // If the first encoding is aggregate but there is no category encoding, control
                // falls through. The aggregate list then holds at least that encoding, so the
                // aggregate-values model is chosen.
                if (plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition() != null)
                return new _ParallelCategoryPlotDataModel<TPlotDefinition>(plotDefinition, dataSource,
                    valueEncodingDefinition as IAggregateValueEncodingDefinition, plotDefinition._getGenericEncodingsDefinition()._getCategoryEncodingDefinition());
            }

            if (valueEncodingDefinitions2.Count > 0)
            {
                return new _ParallelAggregateValuesPlotDataModel(plotDefinition, dataSource, valueEncodingDefinitions2, plotDefinition._getGenericEncodingsDefinition()._getSingleFieldDetailDefinition());
            }

            return null;
        }
    }
}
