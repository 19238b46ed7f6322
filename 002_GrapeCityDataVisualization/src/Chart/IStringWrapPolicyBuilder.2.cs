/*
 * Builds a string wrap policy.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStringWrapPolicyBuilder : IQueryInterface
    {
        IStringWrapPolicy buildStringWrapPolicy();
    }
}
