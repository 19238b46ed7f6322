/*
 * Declares a builder that makes an IBarWidthOptionPolicy and takes no arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarWidthOptionPolicyBuilder : IQueryInterface
    {
        IBarWidthOptionPolicy buildBarWidthOptionPolicy();
    }
}
