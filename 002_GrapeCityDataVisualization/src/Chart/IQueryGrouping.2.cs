/*
 * A grouping tree node over DataValueType keys that also carries its item map, data slices and
 * field definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;

    public interface IQueryGrouping :
        ITreeNode<IQueryGrouping>,
        IGrouping<Options.DataValueType>
    {
        _Map<string, Options.DataValueType> item { get; }
        IDataSlices _dataSlices { get; }
        List<IDataFieldDefinition> definitions { get; }
    }

}
