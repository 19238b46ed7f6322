/*
 * Tree node of query groups that is also an IGrouping over data values. It carries an item map,
 * data slices and a list of field definitions.
 */
using System.Collections.Generic;
using System.Linq;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryGrouping : ITreeNode<IQueryGrouping>, IGrouping<DataValueType>
    {
        _Map<string, DataValueType> item { get; }
        IDataSlices _dataSlices { get; }
        List<IDataFieldDefinition> definitions { get; }
    }
}
