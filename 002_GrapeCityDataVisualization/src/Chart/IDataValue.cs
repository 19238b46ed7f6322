/*
 * An IValue wrapping a single DataValueType in its value property.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataValue : IValue, IQueryInterface
    {
        DataValueType value { get; }
    }
}
