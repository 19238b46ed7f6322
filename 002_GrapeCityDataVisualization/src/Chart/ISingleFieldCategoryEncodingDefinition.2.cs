/*
 * Category encoding bound to one data field definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISingleFieldCategoryEncodingDefinition : ICategoryEncodingDefinition, IEncodingDefinition
    {
        IDataFieldDefinition _dataFieldDefinition { get; }
    }
}
