/*
 * Sankey category encoding that names separate from and to field definitions.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyCategoryEncodingDefinition :
        ICategoryEncodingDefinition
    {
        IDataFieldDefinition _fromFieldDefinition { get; }
        IDataFieldDefinition _toFieldDefinition { get; }
    }
}
