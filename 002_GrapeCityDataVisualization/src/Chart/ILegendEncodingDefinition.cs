/*
 * An encoding that can give a legend an optional label, format and sort definition.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendEncodingDefinition : IEncodingDefinition
    {
        string? _label { get; }

        string? _format { get; }

        ISortDefinition? _sortDefinition { get; }
    }
}
