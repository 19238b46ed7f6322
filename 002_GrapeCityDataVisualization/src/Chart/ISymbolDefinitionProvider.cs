/*
 * Holds plain symbol definitions and definitions bound to data values, and looks up one definition
 * by index, by name or by data value.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbolDefinitionProvider
    {
        List<ISymbolDefinition> symbolDefinitions { get; }
        List<ISymbolWithDataDefinition> symbolWithDataDefinitions { get; }

        ISymbolDefinition getSymbolDefinitionWithIndex(double index);
        ISymbolDefinition getSymbolDefinitionWithName(string name);
        ISymbolDefinition getSymbolDefinitionWithValue(DataValueType value);
    }
}
