/*
 * Builds an encoding legend definition from a plot definition, an encoding option and one plugin
 * option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IEncodingLegendDefinitionBuilder : IQueryInterface
    {
        IEncodingLegendDefinition _buildLegendDefinition(IPlotDefinition plotDefinition, IEncodingOption option, IConfigPluginOption pluginOption);
    }
}
