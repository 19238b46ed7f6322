
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISymbolDefinitionBuilder : IQueryInterface
    {
        ISymbolDefinition buildSymbolDefinition();
    }
}
