/*
 * Encoding legend definition that exposes its values-name legend encoding definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IValuesNameEncodingLegendDefinition : IEncodingLegendDefinition
    {
        IValuesNameLegendEncodingDefinition _getValuesNameLegendEncodingDefinition();
    }
}
