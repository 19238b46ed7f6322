/*
 * Builds the encodings of a rankflow plot like the parallel base builder, but without shape and
 * size encodings.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RankflowEncodingsDefinitionBuilder : _ParallelEncodingsDefinitionBuilder
    {
        protected override IEncodingLegendDefinition _createShapeEncodingDefinition(IShapeEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            // A null result means no legend definition is made for this encoding; the same holds
            // for size below.
            return null;
        }

        protected override IEncodingLegendDefinition _createSizeEncodingDefinition(ISizeEncodingOption option, IParallelEncodingsDefinitionContext context)
        {
            return null;
        }
    }
}
