/*
 * Queryable factory that builds the legend item sort value policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSortValuePolicyBuilder : IQueryInterface
    {
        ILegendItemSortValuePolicy _buildSortValuePolicy();
    }
}
