/*
 * Encoding legend definition that returns its hierarchical field legend encoding definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHierarchicalFieldEncodingLegendDefinition
        : IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPluginObjectBuilder
    {
        IHierarchicalFieldLegendEncodingDefinition _getHierarchicalFieldLegendEncodingDefinition();
    }
}
