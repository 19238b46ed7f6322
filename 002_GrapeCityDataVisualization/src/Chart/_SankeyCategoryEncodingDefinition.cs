/*
 * Holds the two data fields a sankey category encoding connects, a from field and a to field, on
 * top of the base category encoding's null exclusion and filter; the base constructor gets null
 * for its last two arguments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SankeyCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, ISankeyCategoryEncodingDefinition
    {
        public _SankeyCategoryEncodingDefinition(
            IDataFieldDefinition fromFieldDefinition,
            IDataFieldDefinition toFieldDefinition,
            bool excludeNulls,
            IFilterDefinition filterDefinition)
            : base(excludeNulls, filterDefinition, null, null)
        {
            _fromFieldDefinition = fromFieldDefinition;
            _toFieldDefinition = toFieldDefinition;
        }

        public IDataFieldDefinition _fromFieldDefinition { get; private set; }

        public IDataFieldDefinition _toFieldDefinition { get; private set; }
    }
}
