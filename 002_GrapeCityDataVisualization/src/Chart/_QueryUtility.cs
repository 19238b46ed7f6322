/*
 * Static helpers that wrap a data field, with a sort definition or aggregate where one is needed,
 * into query option objects, plus a builder for the key that names an aggregated field.
 */
using GrapeCity.DataVisualization.Options;

using GrapeCity.DataVisualization.TypeScript;


namespace GrapeCity.DataVisualization.Chart;

public class _QueryUtility
{
    public static IQuerySelectOption _buildQuerySelectOption(IDataField dataField)
    {
        return new _QuerySelectOption(dataField);
    }

    public static IQueryOrderByOption _buildQueryOrderByOption(ISortDefinition sortDefinition, IDataField dataField)
    {
        return new _QueryOrderByOption(sortDefinition, dataField);
    }

    public static IQueryAggregateOption _buildQueryAggregateOption(IDataField dataField, Aggregate aggregate)
    {
        return new _QueryAggregateOption(dataField, aggregate);
    }

    /// <summary>
    /// The key is the aggregate's text, an underscore and the field name: an aggregate rendered as
    /// "Sum" on field "Sales" gives "Sum_Sales", so one field under different aggregates gets
    /// different keys.
    /// </summary>
    public static string _buildAggregateFieldKey(IDataField dataField, Aggregate aggregate)
    {
        return _EnumUtility._toStringFromAggregate(aggregate) + "_" + dataField._getName();
    }
}
