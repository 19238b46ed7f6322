using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A legend over an aggregated data field.
    /// </summary>
    public interface IAggregateFieldLegendDefinition : IEncodingLegendDefinition
    {
        Aggregate _aggregate { get; }
        IDataFieldDefinition _getFieldDefinition();
    }
}
