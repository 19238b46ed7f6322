
/*
 * Encoding definition that provides an identifier string and a label string.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDimensionEncodingDefinition : IEncodingDefinition
    {
        string _getIdentifier();
        string _getLabel();
    }
}
