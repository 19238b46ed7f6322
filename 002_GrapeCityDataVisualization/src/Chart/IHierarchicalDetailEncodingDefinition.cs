namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for hierarchical detail encoding definition.
    /// </summary>
    public interface IHierarchicalDetailEncodingDefinition : IDetailEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
        ISortDefinition _dataSliceSortDefinition { get; }
    }
}
