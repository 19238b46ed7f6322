/*
 * Filter condition on one data field with a value and a filter config.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IFieldFilterCondition : IFilterCondition
    {
        IDataField _dataField { get; }
        DataValueType _value { get; }
        IFilterConfig _config { get; }
    }
}
