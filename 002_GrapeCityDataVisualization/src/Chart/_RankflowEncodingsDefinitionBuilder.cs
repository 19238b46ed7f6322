/*
 * Builds encoding definitions for rankflow plots on top of the parallel encodings builder. Shape
 * and size encodings are switched off. The value encoding is resolved only for rankflow plot
 * definitions that carry a rankflow option, trying three base-class strategies in turn and keeping
 * the first that yields a definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowEncodingsDefinitionBuilder : _ParallelEncodingsDefinitionBuilder
    {
        /// <summary>
        /// Returning null drops any shape encoding definition for rankflow, and the size override
        /// below does the same.
        /// </summary>
        protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            return null;
        }

        protected override IValueEncodingDefinition _createValueEncodingDefinition(IValueEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            if (option == null)
            {
                return null;
            }

            var plotDefinition = context._plotDefinition;
            if (!(plotDefinition is IRankflowPlotDefinition))
            {
                return null;
            }
            // Without a rankflow option the value encoding is null, even when a value option was
            // given.
            if ((plotDefinition as IRankflowPlotDefinition)._getRankflowOption() != null)
            {
                var valueEncodingDefinition1 = base._createParallelValueEncodingDefinition(option, context._dataSchema);
                if (valueEncodingDefinition1 != null)
                {
                    return valueEncodingDefinition1;
                }
                // If the direct parallel value encoding yields nothing, this falls back to an
                // aggregate summed with Aggregate.Sum, then to a summed aggregate built from the
                // parallel field.
                var valueEncodingDefinition2 = base._createAggregateValueEncodingDefinition(option, context._dataSchema, Aggregate.Sum, false);
                if (valueEncodingDefinition2 != null)
                {
                    return valueEncodingDefinition2;
                }
                var valueEncodingDefinition3 = base._createAggregateValueEncodingDefinitionFromParallelField(option, context._dataSchema, Aggregate.Sum);
                if (valueEncodingDefinition3 != null)
                {
                    return valueEncodingDefinition3;
                }
            }
            return null;
        }
    }
}
