/*
 * Queryable builder that creates a string wrap policy from an option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial interface IStringWrapPolicyBuilder : IQueryInterface
    {
        IStringWrapPolicy buildStringWrapPolicy(IOption option);
    }
}
