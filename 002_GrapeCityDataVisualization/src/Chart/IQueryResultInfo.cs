/*
 * Names the group, aggregate and select fields of a query result as settable string lists.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryResultInfo
    {
        List<string> groupFields { get; set; }
        List<string> aggregateFields { get; set; }

        List<string> selectFields { get; set; }
    }
}
