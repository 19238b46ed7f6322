// Copies kept out of the build, moved unchanged from DataVisualization.Chart.cs: the built copies stand in other files.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{


    /// <summary>
    /// Measured text of one line together with its size. Both are set only by the constructor, so
    /// the properties cannot be reassigned after creation. A clone is a new result holding the same
    /// text and the same size object.
    /// </summary>
    public class _LineStringMetricsResult : ILineStringMetricsResult, ICloneable<ILineStringMetricsResult>
    {
        private string textValue;

        private ISize sizeValue;

        public _LineStringMetricsResult(string text, ISize size)
        {
            this.text = text;
            this.size = size;
        }

        public string text
        {
            get
            {
                return this.textValue;
            }
            private set
            {
                this.textValue = value;
            }
        }

        public ISize size
        {
            get
            {
                return this.sizeValue;
            }
            private set
            {
                this.sizeValue = value;
            }
        }

        public ILineStringMetricsResult clone()
        {
            return new _LineStringMetricsResult(this.text, this.size);
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Measured size of a multi-line text together with the results for each line; both properties
    /// are set only in the constructor.
    /// </summary>
    public class _MultiLineStringMetricsResult : IMultiLineStringMetricsResult
    {
        private ISize sizeValue;

        private List<ILineStringMetricsResult> lineMetricsResultsValue;

        public _MultiLineStringMetricsResult(List<ILineStringMetricsResult> lineMetricsResults, ISize size)
        {
            this.lineMetricsResults = lineMetricsResults.slice();
            this.size = size;
        }

        public ISize size
        {
            get
            {
                return this.sizeValue;
            }
            private set
            {
                this.sizeValue = value;
            }
        }

        public List<ILineStringMetricsResult> lineMetricsResults
        {
            get
            {
                return this.lineMetricsResultsValue;
            }
            private set
            {
                this.lineMetricsResultsValue = value;
            }
        }
    }
}

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Base for queries built by chaining. Each of the five option methods adds its options to a
    /// list and returns this query, and subclasses implement query() to produce the result.
    /// </summary>
    public abstract class Query : IQuery
    {
        protected List<QueryGroupByOption> _groupByOptions;

        protected List<QueryOrderByOption> _orderByOptions;

        protected List<QueryFilterOption> _filterOptions;

        protected List<QueryAggregateOption> _aggregateOptions;

        protected List<QuerySelectOption> _selectOptions;

        public abstract QueryResult query();

        /// <summary>
        /// All five lists start empty, so the option methods can add to them right away, and a
        /// query with no calls carries no options of any kind.
        /// </summary>
        public Query()
        {
            this._groupByOptions = new List<QueryGroupByOption>();
            this._selectOptions = new List<QuerySelectOption>();
            this._orderByOptions = new List<QueryOrderByOption>();
            this._filterOptions = new List<QueryFilterOption>();
            this._aggregateOptions = new List<QueryAggregateOption>();
        }

        public IQuery groupBy(List<QueryGroupByOption> queryOptions)
        {
            // Options from repeated calls build up rather than replace each other. For example,
            // groupBy with two options followed by groupBy with one leaves three group-by options.
            this._groupByOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery orderBy(List<QueryOrderByOption> queryOptions)
        {
            this._orderByOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery filter(List<QueryFilterOption> queryOptions)
        {
            this._filterOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery aggregate(List<QueryAggregateOption> queryOptions)
        {
            this._aggregateOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery select(List<QuerySelectOption> queryOptions)
        {
            this._selectOptions.push(queryOptions.toArray());
            return this;
        }
    }
}
