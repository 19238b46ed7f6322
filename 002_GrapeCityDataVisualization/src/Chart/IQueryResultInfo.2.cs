/*
 * Declares query result metadata as three settable lists of field names: group fields, aggregate
 * fields and select fields.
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
