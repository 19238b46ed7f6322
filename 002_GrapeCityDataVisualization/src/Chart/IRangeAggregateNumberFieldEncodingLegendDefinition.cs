namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A legend over ranges of an aggregated number field.
    /// </summary>
    public interface IRangeAggregateNumberFieldEncodingLegendDefinition : IAggregateNumberFieldEncodingLegendDefinition
    {
    }
}
