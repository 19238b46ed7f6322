/*
 * Detail encoding driven by a single data field, with a flag for excluding nulls.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISingleDataFieldDetailEncodingDefinition : IDetailEncodingDefinition
    {
        IDataFieldDefinition _dataFieldDefinition { get; }

        bool _excludeNulls { get; }
    }
}
