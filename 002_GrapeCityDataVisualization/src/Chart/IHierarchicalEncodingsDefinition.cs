/*
 * Encodings definition for hierarchical plots, adding lists of hierarchical detail and aggregate
 * value encoding definitions, plus getters that return a single one of each.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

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
