/*
 * Builds an IQuery over a data source, given the plugin collection.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IQueryBuilder : IQueryInterface
    {
        IQuery _buildQuery(IDataSource dataSource, PluginCollection pluginCollection);
    }
}
