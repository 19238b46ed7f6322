namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for hierarchical legend encoding definition.
    /// </summary>
    public interface IHierarchicalLegendEncodingDefinition : IEncodingLegendDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
    }
}
