/*
 * Declares a chainable query: select, groupBy, orderBy, filter and aggregate each take option
 * lists and return an IQuery, and query() produces the QueryResult.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IQuery
    {
        IQuery select(List<QuerySelectOption> queryOptions);
        IQuery groupBy(List<QueryGroupByOption> queryOptions);
        IQuery orderBy(List<QueryOrderByOption> queryOptions);
        IQuery filter(List<QueryFilterOption> queryOptions);
        IQuery aggregate(List<QueryAggregateOption> queryOptions);

        QueryResult query();
    }
}
