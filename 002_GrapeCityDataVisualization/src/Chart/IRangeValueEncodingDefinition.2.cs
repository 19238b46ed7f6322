/*
 * Range value encoding built from lower and upper field definitions and an optional aggregate,
 * also acting as an identifier encoding.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRangeValueEncodingDefinition :
            IValueEncodingDefinition,
            IIdentifierEncodingDefinition
    {
        IDataFieldDefinition _lowerFieldDefinition { get; }
        IDataFieldDefinition _upperFieldDefinition { get; }
        Options.Aggregate? _aggregate { get; }
    }
}
