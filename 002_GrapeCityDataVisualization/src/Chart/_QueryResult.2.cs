/*
 * Stores the outcome of a query: the grouping list, the result items, and an info object that
 * lists the field names used for grouping, aggregation and selection.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _QueryResult : IQueryResult
    {
        /// <summary>
        /// Each backing field starts as a new empty object, so a fresh result exposes empty lists
        /// instead of null. A setter can still assign null.
        /// </summary>
        private IQueryResultInfo _info = new _QueryResultInfo();
        private List<IQueryGrouping> _groups = new List<IQueryGrouping>();
        private List<IQueryItem> _items = new List<IQueryItem>();

        public IQueryResultInfo info { get => _info; set => _info = value; }

        public List<IQueryGrouping> groups { get => _groups; set => _groups = value; }

        public List<IQueryItem> items { get => _items; set => _items = value; }
    }

    public class _QueryResultInfo : IQueryResultInfo
    {
        private List<string> _groupFields = new List<string>();
        private List<string> _aggregateFields = new List<string>();
        private List<string> _selectFields = new List<string>();

        public List<string> groupFields { get => _groupFields; set => _groupFields = value; }

        public List<string> aggregateFields { get => _aggregateFields; set => _aggregateFields = value; }

        public List<string> selectFields { get => _selectFields; set =>_selectFields = value; }
    }
}
