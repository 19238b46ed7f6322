/*
 * Sankey encodings: one category encoding with from and to fields and a list of aggregate value
 * encodings, plus getters returning a single category and a single value definition.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyEncodingsDefinition : 
        IEncodingsDefinition
    {
        ISankeyCategoryEncodingDefinition _sankeyCategoryEncodingDefinition { get; }
        List<IAggregateValueEncodingDefinition> _sankeyValueEncodingDefinitions { get; }

        ISankeyCategoryEncodingDefinition _getCategoryEncodingDefinition();
        IAggregateValueEncodingDefinition _getValueEncodingDefinition();


    }
}
