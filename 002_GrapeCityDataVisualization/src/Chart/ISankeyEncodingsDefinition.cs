/*
 * Sankey encodings that hold one category encoding and a list of aggregate value encodings, with
 * getters that each return a single category or value encoding.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyEncodingsDefinition : IEncodingsDefinition
    {
        ISankeyCategoryEncodingDefinition _sankeyCategoryEncodingDefinition { get; }

        List<IAggregateValueEncodingDefinition> _sankeyValueEncodingDefinitions { get; }

        ISankeyCategoryEncodingDefinition _getCategoryEncodingDefinition();

        IAggregateValueEncodingDefinition _getValueEncodingDefinition();
    }
}
