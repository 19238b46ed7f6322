/*
 * Detail encoding bound to one data field definition, with a group option and a flag for excluding
 * nulls.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISingleFieldDetailEncodingDefinition : IDetailEncodingDefinition, IEncodingDefinition
    {
        GrapeCity.DataVisualization.Options.Group _group { get; }
        IDataFieldDefinition _dataFieldDefinition { get; }

        bool _excludeNulls { get; }
    }
}
