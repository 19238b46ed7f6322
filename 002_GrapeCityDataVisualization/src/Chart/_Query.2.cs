/*
 * Serves as the base for queries built by chaining calls. Each builder method stores its options
 * in one of five protected lists and returns the same instance, so calls can be chained.
 * Subclasses implement query, which reads these lists to produce the result.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _Query : IQuery
    {
        /// <summary>
        /// The lists start empty and are never replaced, so subclasses can read them without null
        /// checks.
        /// </summary>
        protected List<IQueryGroupByOption> _groupByOptions = new List<IQueryGroupByOption>();
        protected List<IQueryOrderByOption> _orderByOptions = new List<IQueryOrderByOption>();
        protected List<IQueryFilterOption> _filterOptions = new List<IQueryFilterOption>();
        protected List<IQueryAggregateOption> _aggregateOptions = new List<IQueryAggregateOption>();
        protected List<IQuerySelectOption> _selectOptions = new List<IQuerySelectOption>();
        public abstract IQueryResult query();

        public IQuery groupBy(List<IQueryGroupByOption> queryOptions)
        {
            // The given options are passed as an array to push on the stored list, so options from
            // repeated calls are collected in that list. The returned instance lets the next call
            // be chained.
            _groupByOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery orderBy(List<IQueryOrderByOption> queryOptions)
        {
            _orderByOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery filter(List<IQueryFilterOption> queryOptions)
        {
            _filterOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery aggregate(List<IQueryAggregateOption> queryOptions)
        {
            _aggregateOptions.push(queryOptions.toArray());
            return this;
        }

        public IQuery select(List<IQuerySelectOption> queryOptions)
        {
            _selectOptions.push(queryOptions.toArray());
            return this;
        }
    }
}
