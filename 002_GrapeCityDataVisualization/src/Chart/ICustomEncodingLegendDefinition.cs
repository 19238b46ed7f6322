/*
 * Encoding legend that exposes its custom legend encoding definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICustomEncodingLegendDefinition : IEncodingLegendDefinition
    {
        ICustomLegendEncodingDefinition _getCustomLegendEncodingDefinition();
    }
}
