using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for legend that contains hierarchical fields. 
    /// </summary>
    public class _HierarchicalFieldLegendEncodingDefinition : _BaseLegendEncodingDefinition,
        IHierarchicalFieldLegendEncodingDefinition
    {
        /// <summary>
        /// Data field list.
        /// </summary>
        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="_HierarchicalFieldLegendEncodingDefinition"/> class.
        /// </summary>
        /// <param name="dataFieldDefinitions">Data field list.</param>
        public _HierarchicalFieldLegendEncodingDefinition(List<IDataFieldDefinition> dataFieldDefinitions) : base("", null, null)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }
    }
}
