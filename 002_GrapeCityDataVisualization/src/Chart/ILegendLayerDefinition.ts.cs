/*
 * Holds the builders for the front and back legend layer views and for the legend views.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendLayerDefinition
    {
        ILegendLayerViewBuilder _frontLegendLayerViewBuilder { get; }
        ILegendLayerViewBuilder _backLegendLayerViewBuilder { get; }

        ILegendViewBuilder _getLegendViewBuilder();
    }
}
