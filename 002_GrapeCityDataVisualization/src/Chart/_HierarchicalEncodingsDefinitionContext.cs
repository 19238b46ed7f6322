/*
 * Collects the detail and value encodings of a hierarchical plot while the builder runs, next to
 * the common fields of the base context. The constructor starts both lists empty, so reads made
 * before the builder assigns them never see null. The setters are public because the builder
 * replaces each list with the one it creates.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalEncodingsDefinitionContext : _BaseEncodingsDefinitionContext, IHierarchicalEncodingsDefinitionContext
    {
        public _HierarchicalEncodingsDefinitionContext(IPlotDefinition plotDefinition) : base(plotDefinition)
        {
            _detailEncodingDefinitions = new List<IHierarchicalFieldsDetailEncodingDefinition>();
            _valueEncodingDefinitions = new List<IAggregateValueEncodingDefinition>();
        }
        private List<IAggregateValueEncodingDefinition> valueEncodingDefinitions;
        public List<IAggregateValueEncodingDefinition> _valueEncodingDefinitions
        {
            get { return valueEncodingDefinitions; }
            set { valueEncodingDefinitions = value; }
        }
        private List<IHierarchicalFieldsDetailEncodingDefinition> detailEncodingDefinitions;
        public List<IHierarchicalFieldsDetailEncodingDefinition> _detailEncodingDefinitions
        {
            get { return detailEncodingDefinitions; }
            set { detailEncodingDefinitions = value; }
        }
    }
}
