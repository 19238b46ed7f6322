/*
 * Query result with settable info, a settable list of groups and a settable list of items.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryResult
    {
        IQueryResultInfo info { get; set; }
        List<IQueryGrouping> groups { get; set; }
        List<IQueryItem> items { get; set; }
    }
}
