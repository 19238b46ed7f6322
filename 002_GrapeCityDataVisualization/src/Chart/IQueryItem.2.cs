/*
 * A query result item: a string-keyed value map plus its data slices.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public interface IQueryItem
    {
        _Map<string, Options.DataValueType> item { get; }
        IDataSlices _dataSlices { get; }
    }
}
