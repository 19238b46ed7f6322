/*
 * Queryable factory that creates the grid line display policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineDisplayPolicyBuilder : IQueryInterface
    {
        IGridLineDisplayPolicy _buildGridLineDisplayPolicy();
    }
}
