
/*
 * Builds a grid line display policy with no arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineDisplayPolicyBuilder : IQueryInterface
    {
        IGridLineDisplayPolicy _buildGridLineDisplayPolicy();
    }
}
