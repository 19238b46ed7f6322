namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Builds a wrap policy.
    /// </summary>
    public interface IStringWrapPolicyBuilder : IQueryInterface
    {
        IStringWrapPolicy buildStringWrapPolicy();
    }
}
