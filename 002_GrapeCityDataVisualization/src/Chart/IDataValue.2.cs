/*
 * Declares a value wrapper that exposes a single data value.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IDataValue : IValue, IQueryInterface
	{
		DataValueType value { get; }
	}
}
