/*
 * Value point model that adds upper and lower values for range points.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianRangeValuePointDataModel: ICartesianValuePointDataModel
    {
        DataValueType upper { get; }
        DataValueType lower { get; }
    }
}
