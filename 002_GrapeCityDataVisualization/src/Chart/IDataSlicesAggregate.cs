/*
 * Reduces data slices over one data field to a single DataValueType, with optional aggregate and
 * limit.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSlicesAggregate
    {
        DataValueType _aggregate(IDataSlices dataSlices, IDataField dataField, Aggregate? aggregate, int? limit = null);
    }
}
