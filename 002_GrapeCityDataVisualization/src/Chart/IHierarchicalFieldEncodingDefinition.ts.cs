/*
 * Encoding definition that exposes a list of data field definitions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldEncodingDefinition : IEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
    }
}
