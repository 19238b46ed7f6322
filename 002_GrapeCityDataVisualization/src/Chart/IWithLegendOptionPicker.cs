/*
 * Exposes the policy for picking legend options.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLegendOptionPicker
    {
        ILegendOptionPickPolicy _getLegendOptionPickPolicy();
    }
}
