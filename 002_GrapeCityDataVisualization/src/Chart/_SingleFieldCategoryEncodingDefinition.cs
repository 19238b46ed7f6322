/*
 * Category encoding over a single data field. It forwards null exclusion, filter and sort to the
 * category base and passes null for the data-slice sort, so that setting stays empty.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _SingleFieldCategoryEncodingDefinition : _BaseCategoryEncodingDefinition, ISingleFieldCategoryEncodingDefinition
    {
        public _SingleFieldCategoryEncodingDefinition(
            IDataFieldDefinition dataFieldDefinition,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition)
            : base(excludeNulls, filterDefinition, sortDefinition, null)
        {
            _dataFieldDefinition = dataFieldDefinition;
        }

        public IDataFieldDefinition _dataFieldDefinition { get; private set; }
    }
}
