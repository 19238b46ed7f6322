/*
 * Category encoding bound to a single data field definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    internal interface ISingleFieldCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
        IDataFieldDefinition _dataFieldDefinition { get; }
    }
}
