
/*
 * Dimension definition that also reports the name of its plot.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimensionDefinitionWithPlotName : IDimensionDefinition
    {
        string _getPlotName();
    }
}
