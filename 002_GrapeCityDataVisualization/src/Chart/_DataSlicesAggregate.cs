/*
 * Entry point that turns a slices-level aggregate request into an items-level one. It pairs the
 * default aggregator with the shared _ItemsDataSlicesAggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;

    public class _DataSlicesAggregate : IDataSlicesAggregate
    {
        public static readonly IDataSlicesAggregate _defaultAggregate = new _DataSlicesAggregate();

        public DataValueType _aggregate(IDataSlices dataSlices, IDataField dataField, Aggregate? aggregate, int? limit = null)
        {
            // No aggregate kind means there is nothing to compute, so the result is null rather
            // than a default value.
            if (aggregate == null)
            {
                return null;
            }
            // The as cast yields null when dataSlices is some other IDataSlices implementation.
            return _ItemsDataSlicesAggregate._defaultAggregate._aggregate(_DefaultAggregator._defaultAggregator, dataSlices as _ItemsDataSlices, dataField, aggregate.Value, limit);
        }
    }
}
