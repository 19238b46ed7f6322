/*
 * Encodings definition for hierarchical plots that holds a list of detail encodings and a list of
 * aggregate value encodings, plus two accessors that each return a single encoding of one of those
 * kinds.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalEncodingsDefinition : IEncodingsDefinition
    {
        List<IHierarchicalFieldsDetailEncodingDefinition> _hierarchicalDetailEncodingDefinitions { get; }
        List<IAggregateValueEncodingDefinition> _hierarchicalValueEncodingDefinitions { get; }
        IHierarchicalFieldsDetailEncodingDefinition _getHierarchicalFieldsDetailEncodingDefinition();
        IAggregateValueEncodingDefinition _getAggregateValueEncodingDefinition();
    }
}
