/*
 * Category encoding definition built from several data field definitions forming a hierarchy.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalCategoryEncodingDefinition : ICategoryEncodingDefinition, IEncodingDefinition
    {
        List<IDataFieldDefinition> _dataFieldDefinitions { get; }
    }
}
