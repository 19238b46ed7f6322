/*
 * Detail encoding definition over several data fields, carrying a separate data slice sort
 * definition beside the inherited one.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldsDetailEncodingDefinition : IDetailEncodingDefinition, IEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
        ISortDefinition _dataSliceSortDefinition { get; }
    }
}
