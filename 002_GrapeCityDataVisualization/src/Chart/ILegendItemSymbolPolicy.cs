/*
 * Calculates the size of legend item symbols; a builder creates the policy from a config plugin
 * option.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSymbolPolicy
    {
        ISize _calculateSymbolSize();
    }

    public interface ILegendItemSymbolPolicyBuilder : IQueryInterface
    {
        ILegendItemSymbolPolicy _buildLegendSymbolPolicy(IConfigPluginOption option);
    }
}
