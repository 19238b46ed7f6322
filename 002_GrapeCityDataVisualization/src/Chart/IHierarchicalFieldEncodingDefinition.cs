/*
 * Encoding definition built on a list of data field definitions, shaped like the list in
 * IHierarchicalCategoryEncodingDefinition.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldEncodingDefinition : IEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
    }
}
