using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A legend encoding over the data fields of the levels of a hierarchy.
    /// </summary>
    public interface IHierarchicalFieldLegendEncodingDefinition : ILegendEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
    }
}
