/*
 * Creates a parallel category encoding from a category option. It resolves the field against the
 * plot's schema and then adds an optional filter and a sort keyed on the resolved field's name. It
 * returns null when the field is missing, empty or unresolvable.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ParallelCategoryEncodingDefinitionBuilder : ICategoryEncodingDefinitionBuilder<IParallelCategoryEncodingDefinition>
    {
        public static readonly _ParallelCategoryEncodingDefinitionBuilder _categoryEncodingDefinitionBuilder = new _ParallelCategoryEncodingDefinitionBuilder();
        public IParallelCategoryEncodingDefinition _buildCategoryEncodingDefinition(IPlotDefinition plotDefinition, ICategoryEncodingOption categoryOption)
        {
            // An empty field string is treated the same as no field.
            if (categoryOption.field == null || categoryOption.field.Length == 0)
            {
                return null;
            }
            var dataFieldDefinition = _DataFieldDefinitionBuilder._dataFieldDefinitionBuilder._buildDataFieldDefinition(categoryOption.field, plotDefinition._dataSchema, categoryOption.label);
            if (dataFieldDefinition != null)
            {
                IFilterDefinition filterDefinition = null;
                // The filter stays null when the option has none.
                if (categoryOption.filter != null)
                {
                    filterDefinition = _FilterDefinitionBuilder._defaultFilterDefinitionBuilder._buildFilterDefinition(categoryOption.filter, plotDefinition._dataSchema);
                }
                // The sort is always built, even when the option's sort is null, and it uses the
                // schema field's name rather than the raw option string.
                var sortDefinition = _SortDefinitionBuilder._sortDefinitionBuilder._buildSortDefinition(categoryOption.sort, plotDefinition._dataSchema, dataFieldDefinition._getDataField()._name, null);
                return new _ParallelCategoryEncodingDefinition(plotDefinition, dataFieldDefinition, categoryOption.excludeNulls, filterDefinition, sortDefinition);
            }
            return null;
        }
    }
}
