using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISymbolDefinitionBuilder : IQueryInterface
    {
        ISymbolDefinition buildSymbolDefinition();
    }
}
