/*
 * Builds plot data from a data source, for a definition of the given plot definition type.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDataBuilder<TPlotDefinition> where TPlotDefinition : IPlotDefinition
    {
        IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource);
    }
}
