/*
 * Builds plot data from a data source for a plot definition type, which must be a reference type
 * that implements IPlotDefinition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotDataBuilder<TPlotDefinition> where TPlotDefinition : class, IPlotDefinition
    {
        IPlotData _buildPlotData(TPlotDefinition plotDefinition, IDataSource dataSource);
    }
}
