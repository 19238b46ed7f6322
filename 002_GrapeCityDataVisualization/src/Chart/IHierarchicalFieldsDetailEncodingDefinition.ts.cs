/*
 * Detail encoding made of several data field definitions, plus the sort definition applied to data
 * slices.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldsDetailEncodingDefinition : IDetailEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
        ISortDefinition _dataSliceSortDefinition { get; }
    }
}
