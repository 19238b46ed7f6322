/*
 * Holds the names of a query result's grouping, aggregate and selected fields; each list starts
 * empty so callers can add names straight away.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart;

public class _QueryResultInfo : IQueryResultInfo
{
    public List<string> groupFields { get; set; }
    public List<string> aggregateFields { get; set; }
    public List<string> selectFields { get; set; }
    public _QueryResultInfo()
    {
        this.groupFields = new List<string>();
        this.aggregateFields = new List<string>();
        this.selectFields = new List<string>();
    }
}
