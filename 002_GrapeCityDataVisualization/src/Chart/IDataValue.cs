using GrapeCity.DataVisualization.Options;
using System.Util;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Wraps a single DataValueType under the IValue contract.
    /// </summary>
    public interface IDataValue : IValue, IQueryInterface
    {
        DataValueType value { get; }
    }
}
