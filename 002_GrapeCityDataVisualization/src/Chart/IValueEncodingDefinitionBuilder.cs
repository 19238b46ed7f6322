/*
 * Contract for building a value encoding definition from a plot definition and its value encoding
 * option.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IValueEncodingDefinitionBuilder
    {
        IValueEncodingDefinition _buildValueEncodingDefinition(IPlotDefinition plotDefinition, GrapeCity.DataVisualization.Options.IValueEncodingOption option);
    }
}
