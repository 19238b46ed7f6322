/*
 * Encodings context for hierarchical plots with settable lists of aggregate value and hierarchical
 * detail definitions, matching in type the lists IHierarchicalEncodingsDefinition exposes.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalEncodingsDefinitionContext : IEncodingsDefinitionContext
    {
        List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions { get; set; }
        List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodingDefinitions { get; set; }
    }
}
