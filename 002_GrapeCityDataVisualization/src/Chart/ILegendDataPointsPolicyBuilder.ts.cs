/*
 * Queryable factory that builds the data points policy for a legend data model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendDataPointsPolicyBuilder : IQueryInterface
    {
        ILegendDataPointsPolicy _buildDataPointsPolicy(ILegendDataModel legendDataModel);
    }
}
