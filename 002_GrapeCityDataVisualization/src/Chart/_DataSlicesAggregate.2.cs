/*
 * Returns null when no aggregate is chosen. Otherwise it hands the work to the shared
 * _ItemsDataSlicesAggregate together with the default aggregator; the slices are cast with "as",
 * so slices of another type arrive there as null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSlicesAggregate : IDataSlicesAggregate
    {
        public static readonly IDataSlicesAggregate _defaultAggregate = new _DataSlicesAggregate();

        #region IDataSlicesAggregate

        public DataValueType _aggregate(IDataSlices dataSlices, IDataField dataField, Aggregate? aggregate, int? limit = null)
        {
            if (!aggregate.HasValue)
            {
                return null;
            }
            return _ItemsDataSlicesAggregate._defaultAggregate._aggregate(
                _DefaultAggregator._defaultAggregator,
                dataSlices as _ItemsDataSlices,
                dataField,
                aggregate.Value,
                limit);
        }

        #endregion
    }
}
