/*
 * Data point legend item model that carries a data key and its value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IValueLegendItemDataModel : IDataPointLegendItemDataModel
    {
        DataValueType key { get; }
        DataValueType value { get; }
    }
}
