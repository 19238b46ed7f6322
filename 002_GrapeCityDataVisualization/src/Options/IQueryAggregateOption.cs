using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A data field that a query aggregates, and the key its aggregated value is stored under.
    /// </summary>
    public interface IQueryAggregateOption
    {
        Aggregate aggregate { get; }
        string aggregateValueKey { get; }
        string _getDataFieldName();
        IDataField _getDataField();
    }
}
