using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Size legend definition that also exposes its IBelrovanSizeLegendOption.
    /// </summary>
    public interface IBelrovanSizeLegendDefinition
        : IAggregateNumberFieldEncodingLegendDefinition, IAggregateFieldEncodingLegendDefinition, IEncodingLegendDefinition, ILegendDefinition, IDefinition, IWithPluginObjectBuilder
    {
        IBelrovanSizeLegendOption _argumentsOption { get; }
    }
}
