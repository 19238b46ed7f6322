/*
 * Context passed while building plot definitions; it carries the coordinate system definitions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDefinitionBuildContext
    {
        List<ICoordinateSystemDefinition> _coordinateSystemDefinitions { get; }
    }
}
