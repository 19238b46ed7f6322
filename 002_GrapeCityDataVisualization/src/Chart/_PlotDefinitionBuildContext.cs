/*
 * Carries the coordinate system definitions to a plot definition builder. The constructor stores
 * the list reference as given, without copying it, and only this class can replace it.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class _PlotDefinitionBuildContext : IPlotDefinitionBuildContext
    {
        public _PlotDefinitionBuildContext(List<ICoordinateSystemDefinition> coordinateSystemDefinitions)
        {
            _coordinateSystemDefinitions = coordinateSystemDefinitions;
        }

        public List<ICoordinateSystemDefinition> _coordinateSystemDefinitions { get; private set; }
    }
}
