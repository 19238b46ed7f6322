/*
 * Queryable factory that builds the initializer for a legend data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendInitializerBuilder : IQueryInterface
    {
        ILegendInitializer _buildLegendInitializer(ILegendDataModel legend);
    }
}
