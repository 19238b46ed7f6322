/*
 * Describes a value encoding built from a lower and an upper data field, with an optional
 * aggregate.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRangeValueEncodingDefinition:IValueEncodingDefinition
    {
        IDataFieldDefinition _lowerFieldDefinition { get; }

        IDataFieldDefinition _upperFieldDefinition { get; }

        Aggregate? _aggregate { get; }
    }
}
