/*
 * Abstract base for a chainable query builder. groupBy, orderBy, filter, aggregate and select each
 * add options to their own list and return the same object, so calls can be chained. A subclass's
 * query() turns the collected lists into a result. The builder keeps no record of which methods
 * were called first, only the order within each list.
 */
using System.Collections.Generic;

using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart;

public abstract class _Query : IQuery
{
    protected List<IQueryGroupByOption> _groupByOptions;
    protected List<IQueryOrderByOption> _orderByOptions;
    protected List<IQueryFilterOption> _filterOptions;
    protected List<IQueryAggregateOption> _aggregateOptions;
    protected List<IQuerySelectOption> _selectOptions;
        
    /// <summary>
    /// All five lists start empty, so the builder methods can append to them without null checks.
    /// </summary>
    public _Query()
    {
        this._groupByOptions = new List<IQueryGroupByOption>();
        this._orderByOptions = new List<IQueryOrderByOption>();
        this._filterOptions = new List<IQueryFilterOption>();
        this._aggregateOptions = new List<IQueryAggregateOption>();
        this._selectOptions = new List<IQuerySelectOption>();
    }

    public abstract IQueryResult query();

    public IQuery groupBy(List<IQueryGroupByOption> queryOptions)
    {
        // Options from repeated calls build up in the order they arrive and do not replace earlier
        // ones; an empty list adds nothing.
        this._groupByOptions.push(queryOptions.toArray());
        return this;
    }

    public IQuery orderBy(List<IQueryOrderByOption> queryOptions)
    {
        this._orderByOptions.push(queryOptions.toArray());
        return this;
    }

    public IQuery filter(List<IQueryFilterOption> queryOptions)
    {
        this._filterOptions.push(queryOptions.toArray());
        return this;
    }
    public IQuery aggregate(List<IQueryAggregateOption> queryOptions)
    {
        this._aggregateOptions.push(queryOptions.toArray());
        return this;
    }

    public IQuery select(List<IQuerySelectOption> queryOptions)
    {
        this._selectOptions.push(queryOptions.toArray());
        return this;
    }
}
