/*
 * Queryable factory that builds the legend symbol policy from a config plugin option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSymbolPolicyBuilder : IQueryInterface
    {
        ILegendItemSymbolPolicy _buildLegendSymbolPolicy(IConfigPluginOption option);
    }
}
