/*
 * Builds a field-based sort definition from a sort option, filling a missing field or aggregate
 * from the base values the caller supplies.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _FieldSortDefinitionBuilder
    {
        public static readonly _FieldSortDefinitionBuilder _fieldSortDefinitionBuilder = new _FieldSortDefinitionBuilder();
        public IFieldSortDefinition buildFieldSortDefinition(ISortEncodingOption option,
            IDataSchema dataSchema,
            string baseField = null,
            Aggregate? baseAggregate = null)
        {
            // A null option or OrderType.None means no sorting, so null is returned.
            if (option != null && (option.order != OrderType.None))
            {
                var field = option.field != null ? option.field : baseField;
                var aggregate = option.aggregate != null ? option.aggregate : baseAggregate;
                // If only an aggregate is set, the schema lookup receives a null field name; a
                // null lookup result makes the method return null.
                if (field != null || aggregate != null)
                {
                    var dataField = dataSchema._getDataField(field);
                    if (dataField != null)
                    {
                        var nonNullAggregate = _EnumExtension._toNonNullEnum(aggregate, Aggregate.None);
                        // Every order other than Ascending stores false; a missing aggregate
                        // becomes Aggregate.None.
                        return new _FieldSortDefinition(dataField, option.order == OrderType.Ascending, nonNullAggregate);
                    }
                }
            }
            return null;
        }
    }
}
