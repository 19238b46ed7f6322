/*
 * Symbol definition tied to a data value that refers to another symbol definition.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ISymbolWithDataDefinition : ISymbolDefinition
    {
        DataValueType value { get; }
        ISymbolDefinition symbolDefinition { get; }
    }
}
