/*
 * Encodings definition context whose lists of aggregate value encodings and hierarchical detail
 * encodings can both be read and replaced.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
        List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }
    }
}
