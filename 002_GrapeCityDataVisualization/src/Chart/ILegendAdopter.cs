/*
 * Applies legend data to a plot area view; a builder creates the adopter from a plot definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendAdopter
    {
        void _apply(IPlotAreaView plotAreaView, ILegendDataModel legend);
    }

    public interface ILegendAdopterBuilder : IQueryInterface
    {
        ILegendAdopter _buildLegendAdopter(IPlotDefinition plotDefinition);
    }
}
