/*
 * Holds one result row: the data slices it was computed from and a field-name-to-value map that
 * the query fills in.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryItem : IQueryItem
    {
        public _Map<string, DataValueType> item { get; private set; }

        public IDataSlices _dataSlices { get; private set; }

        public _ItemsQueryItem(_ItemsDataSlices dataSlices)
        {
            _dataSlices = dataSlices;
            item = new _Map<string, DataValueType>();
        }
    }
}
