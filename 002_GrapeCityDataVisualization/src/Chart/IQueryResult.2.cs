/*
 * Declares a query result with settable properties for result info, the list of groupings and the
 * list of items.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryResult
    {
        IQueryResultInfo info { get; set; }

        List<IQueryGrouping> groups { get; set; }

        List<IQueryItem> items { get; set; }
    }
}
