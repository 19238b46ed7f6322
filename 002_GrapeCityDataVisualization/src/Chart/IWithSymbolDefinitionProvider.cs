/*
 * Exposes the symbol definition provider.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithSymbolDefinitionProvider
    {
        ISymbolDefinitionProvider _getSymbolDefinitionProvider();
    }
}
