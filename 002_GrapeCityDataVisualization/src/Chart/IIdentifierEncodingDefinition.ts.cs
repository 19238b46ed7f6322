namespace GrapeCity.DataVisualization.Chart
{
    public interface IIdentifierEncodingDefinition : IEncodingDefinition
    {
        string _getIdentifier();
        string _getLabel();
    }
}
