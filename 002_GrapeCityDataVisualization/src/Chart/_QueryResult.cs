/*
 * Container for query output: groups, items and info about the fields used. The constructor fills
 * all three with empty instances, so a result with no matches still has non-null members.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;

using GrapeCity.DataVisualization.Chart._Util;
using GrapeCity.DataVisualization.Data;

namespace GrapeCity.DataVisualization.Chart;

public class _QueryResult : IQueryResult
{
    public IQueryResultInfo info { get; set; }
    public List<IQueryGrouping> groups { get; set; }
    public List<IQueryItem> items { get; set; }

    public _QueryResult()
    {
        this.groups = new List<IQueryGrouping>();
        this.items = new List<IQueryItem>();
        this.info = new _QueryResultInfo();
    }
}
