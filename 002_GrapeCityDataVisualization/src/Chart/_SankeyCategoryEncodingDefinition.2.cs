/*
 * Category encoding that stores a from field definition and a to field definition. It forwards
 * excludeNulls and the filter to the base category encoding and passes null for the base's two
 * remaining arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, ISankeyCategoryEncodingDefinition
    {
        public _SankeyCategoryEncodingDefinition(IDataFieldDefinition fromFieldDefinition, IDataFieldDefinition toFieldDefinition, bool excludeNulls, IFilterDefinition filterDefinition):base(excludeNulls,filterDefinition,null,null)
        {
            _fromFieldDefinition = fromFieldDefinition;
            _toFieldDefinition = toFieldDefinition;
        }

        public IDataFieldDefinition _fromFieldDefinition { get; private set; }

        public IDataFieldDefinition _toFieldDefinition { get; private set; }
    }
}
