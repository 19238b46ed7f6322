/*
 * One query result item, made of an item map and its data slices.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryItem
    {
        _Map<string, DataValueType> item { get; }
        IDataSlices _dataSlices { get; }
    }
}
