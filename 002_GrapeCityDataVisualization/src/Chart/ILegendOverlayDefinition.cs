/*
 * Holds an overlay legend definition and supplies a builder for its legend items.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendOverlayDefinition : IDefinition, IWithPluginObjectBuilder
    {
        IOverlayLegendDefinition _overlayLegendDefinition { get; }

        IOverlayLegendItemsBuilder _getLegendItemsBuilder();
    }
}
