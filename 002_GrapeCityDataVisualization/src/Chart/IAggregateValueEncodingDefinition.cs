/*
 * Declares a value encoding that is also a dimension encoding and exposes its field definition and
 * an aggregate.
 */
namespace GrapeCity.DataVisualization.Chart {
    public interface IAggregateValueEncodingDefinition : IValueEncodingDefinition, IDimensionEncodingDefinition
    {
        IDataFieldDefinition _fieldDefinition { get; }
        /// <summary>
        /// Nullable, so an encoding may carry no aggregate.
        /// </summary>
        Options.Aggregate? _aggregate { get; }
    }
}
