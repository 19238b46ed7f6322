/*
 * Builds data sources from a data option or from existing slices, and builds queries over a
 * source.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSourceDefinition
    {
        IDataSource _buildDataSource(IDataOption dataOption);
        IDataSource _buildDataSourceWithSlices(IDataSlices dataSlices);
        IQuery _buildQuery(IDataSource dataSource);
    }
}
