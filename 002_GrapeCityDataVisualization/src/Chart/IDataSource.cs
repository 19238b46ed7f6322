/*
 * Data source with a schema that creates slices over an optional start-to-end range.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataSource
    {
        IDataSchema _schema { get; }
        IDataSourceDefinition _getDataSourceDefinition();
        IDataSlices _buildDataSlices(int? start = null, int? end = null);
    }
}
