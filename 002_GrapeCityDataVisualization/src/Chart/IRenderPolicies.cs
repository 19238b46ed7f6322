/*
 * Queryable set of render policies that exposes the word wrap policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRenderPolicies : IQueryInterface
    {
        IStringWrapPolicy wordWrapPolicy { get; }
    }
}
