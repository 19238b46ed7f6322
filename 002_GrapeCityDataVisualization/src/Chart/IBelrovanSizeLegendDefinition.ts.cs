/*
 * Extends the aggregate number field encoding legend definition with a read-only size legend
 * option, exposed as _argumentsOption.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IBelrovanSizeLegendDefinition : IAggregateNumberFieldEncodingLegendDefinition
    {
        IBelrovanSizeLegendOption _argumentsOption { get; }
    }
}
