
/*
 * Queryable builder that produces a symbol definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISymbolDefinitionBuilder : IQueryInterface
    {
        ISymbolDefinition buildSymbolDefinition();
    }
}
