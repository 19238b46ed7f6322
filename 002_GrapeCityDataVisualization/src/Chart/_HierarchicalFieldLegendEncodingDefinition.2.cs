/*
 * Legend encoding over a list of data fields. It passes an empty label and a null sort and format
 * to the legend base, so the field list carries all its information.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _HierarchicalFieldLegendEncodingDefinition : _BaseLegendEncodingDefinition, IHierarchicalFieldLegendEncodingDefinition
    {
        public _HierarchicalFieldLegendEncodingDefinition(List<IDataFieldDefinition> dataFieldDefinitions) 
            : base("", null, null)
        {
            _dataFieldDefinitions = dataFieldDefinitions;
        }

        public List<IDataFieldDefinition> _dataFieldDefinitions { get; private set; }
    }
}
