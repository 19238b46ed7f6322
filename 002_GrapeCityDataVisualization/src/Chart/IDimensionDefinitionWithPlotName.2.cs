/*
 * Extends a dimension definition with a plot name string.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimensionDefinitionWithPlotName:IDimensionDefinition
    {
        string _getPlotName();
    }
}
