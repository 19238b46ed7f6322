/*
 * Encoding legend definition exposing the hierarchical field legend encoding definition it relies
 * on.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldEncodingLegendDefinition : IEncodingLegendDefinition
    {
        IHierarchicalFieldLegendEncodingDefinition _getHierarchicalFieldLegendEncodingDefinition();
    }
}
