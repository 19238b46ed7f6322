/*
 * Declares a queryable builder whose only member produces an aggregator.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IAggregatorBuilder : IQueryInterface
    {
        IAggregator _buildAggregator();
    }
}
