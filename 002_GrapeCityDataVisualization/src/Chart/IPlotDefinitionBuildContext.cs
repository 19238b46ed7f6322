/*
 * Context passed to plot definition builders, carrying a list of coordinate system definitions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinitionBuildContext
    {
        List<ICoordinateSystemDefinition> _coordinateSystemDefinitions { get; }
    }
}
