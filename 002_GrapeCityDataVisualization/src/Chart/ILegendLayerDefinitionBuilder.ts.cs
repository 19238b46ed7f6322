/*
 * Queryable factory that builds a legend layer definition from a config plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendLayerDefinitionBuilder : IQueryInterface
    {
        ILegendLayerDefinition _buildLegendLayerDefinition(IConfigPluginOption pluginOption);
    }
}
