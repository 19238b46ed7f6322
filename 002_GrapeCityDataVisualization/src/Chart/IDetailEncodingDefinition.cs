/*
 * Encoding definition that also exposes a sort definition.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.String;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDetailEncodingDefinition : IEncodingDefinition
    {
        ISortDefinition _sortDefinition { get; }
    }
}
