/*
 * Settable working state for building sankey encodings: one category encoding and a list of
 * aggregate value encodings.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        ISankeyCategoryEncodingDefinition _categoryEncodingDefinition { get; set; }

        List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
    }
}
