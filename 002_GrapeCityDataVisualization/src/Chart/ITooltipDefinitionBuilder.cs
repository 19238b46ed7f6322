/*
 * Builds a tooltip definition from a plugin configuration option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ITooltipDefinitionBuilder : IQueryInterface
    {
        ITooltipDefinition _buildTooltipDefinition(IConfigPluginOption pluginOption);
    }
}
