/*
 * Queryable factory that builds the legend adopter for a plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendAdopterBuilder : IQueryInterface
    {
        ILegendAdopter _buildLegendAdopter(IPlotDefinition plotDefinition);
    }
}
