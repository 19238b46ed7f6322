/*
 * Dimension encoding named by an identifier string and shown with a label.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierEncodingDefinition : IDimensionEncodingDefinition
    {
        string _getIdentifier();
        string _getLabel();
    }
}
