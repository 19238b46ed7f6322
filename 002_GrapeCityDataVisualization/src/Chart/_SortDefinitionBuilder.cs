/*
 * Chooses between a direction-only sort and a field sort for a sort option, delegating to the
 * shared instances of the two builders.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _SortDefinitionBuilder : ISortDefinitionGenerator
    {
        public static readonly _SortDefinitionBuilder _sortDefinitionBuilder = new _SortDefinitionBuilder();
        public ISortDefinition _buildSortDefinition(ISortEncodingOption sortOption,
            IDataSchema dataSchema,
            string baseField,
            Aggregate? baseAggregate = null)
        {
            // A missing option means no sort.
            if (sortOption == null)
            {
                return null;
            }
            // With neither field nor aggregate the option states only a direction. Otherwise the
            // field builder fills whichever part is missing from baseField and baseAggregate.
            if(sortOption.field == null && sortOption.aggregate == null)
            {
                return _SimpleSortDefinitionBuilder._simpleSortDefinitionBuilder.buildSimpleSortDefinition(sortOption);
            }
            return _FieldSortDefinitionBuilder._fieldSortDefinitionBuilder.buildFieldSortDefinition(sortOption, dataSchema, baseField, baseAggregate);
        }
    }
}
