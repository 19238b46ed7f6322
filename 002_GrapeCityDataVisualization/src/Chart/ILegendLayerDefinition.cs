/*
 * Supplies builders for the front and back legend layer views and for legend views; a builder
 * creates this definition from a plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendLayerDefinition
    {
        ILegendLayerViewBuilder _frontLegendLayerViewBuilder { get; }
        ILegendLayerViewBuilder _backLegendLayerViewBuilder { get; }

        ILegendViewBuilder _getLegendViewBuilder();
    }

    public interface ILegendLayerDefinitionBuilder : IQueryInterface
    {
        ILegendLayerDefinition _buildLegendLayerDefinition(IConfigPluginOption pluginOption);
    }
}
