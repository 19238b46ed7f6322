/*
 * Query builder in which select, groupBy, orderBy, filter and aggregate each take a list of
 * options and return an IQuery, so the calls can be chained, and query produces the result.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQuery
    {
        IQuery select(List<IQuerySelectOption> queryOptions);
        IQuery groupBy(List<IQueryGroupByOption> queryOptions);
        IQuery orderBy(List<IQueryOrderByOption> queryOptions);
        IQuery filter(List<IQueryFilterOption> queryOptions);
        IQuery aggregate(List<IQueryAggregateOption> queryOptions);

        IQueryResult query();
    }
}
