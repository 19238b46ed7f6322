/*
 * Extends the Cartesian value point data model with one aggregated value of the data value type.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ICartesianAggregateValuePointDataModel : ICartesianValuePointDataModel
    {
        DataValueType value { get; }
    }
}
