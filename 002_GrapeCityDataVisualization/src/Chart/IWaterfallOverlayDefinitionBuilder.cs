/*
 * Builds the waterfall overlay definition for a plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWaterfallOverlayDefinitionBuilder : IQueryInterface
    {
        IOverlayDefinition _buildWaterfallOverlayDefinition(IPlotDefinition plotDefinition);
    }
}
