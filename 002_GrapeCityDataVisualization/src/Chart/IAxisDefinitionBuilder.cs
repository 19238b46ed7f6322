/*
 * Declares a builder that makes an IAxisDefinition from coordinate-system and plot definitions, an
 * axis option and a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisDefinitionBuilder : IQueryInterface
    {
        IAxisDefinition _buildAxisDefinition(ICoordinateSystemDefinition coordinateSystemDefinition, IPlotDefinition plotDefinition, IAxisOption axisOption, IConfigPluginOption pluginOption);
    }
}
