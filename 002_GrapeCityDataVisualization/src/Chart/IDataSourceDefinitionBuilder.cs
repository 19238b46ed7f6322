/*
 * Builds a data source definition from the given data option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSourceDefinitionBuilder : IQueryInterface
    {
        IDataSourceDefinition _buildDataSourceDefinition(IDataOption dataOption);
    }
}
