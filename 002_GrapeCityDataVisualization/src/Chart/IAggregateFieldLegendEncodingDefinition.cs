namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A legend encoding over an aggregated data field.
    /// </summary>
    public interface IAggregateFieldLegendEncodingDefinition : ILegendEncodingDefinition, IAggregateFieldEncodingDefinition
    {
    }
}
