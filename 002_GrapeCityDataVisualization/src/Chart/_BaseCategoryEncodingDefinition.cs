/*
 * Abstract base holding the settings that all category encodings share: whether nulls are
 * excluded, a filter, a category sort and a separate data-slice sort. The constructor sets each
 * value once, and they are read-only afterwards.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseCategoryEncodingDefinition : ICategoryEncodingDefinition
    {
        public _BaseCategoryEncodingDefinition(
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition,
            ISortDefinition dataSliceSortDefinition)
        {
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
            // Single-field categories pass null here.
            _dataSliceSortDefinition = dataSliceSortDefinition;
        }

        public bool _excludeNulls { get; private set; }
        public IFilterDefinition _filterDefinition { get; private set; }
        public ISortDefinition _sortDefinition { get; private set; }
        public ISortDefinition _dataSliceSortDefinition { get; private set; }
    }
}
