/*
 * Range value encoding limited to date fields. The constructor accepts only date-typed lower and
 * upper field definitions and forwards them, with the aggregate, null exclusion and filter, to the
 * range base, which builds identifiers and labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _DateRangeValueEncodingDefinition : _BaseRangeValueEncodingDefinition, IRangeValueEncodingDefinition
    {
        public _DateRangeValueEncodingDefinition(
            IGenericDataFieldDefinition<IDateDataField> lowerFieldDefinition,
            IGenericDataFieldDefinition<IDateDataField> upperFieldDefinition,
            Options.Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition)
            : base(
                lowerFieldDefinition,
                upperFieldDefinition,
                aggregate,
                excludeNulls,
                filterDefinition)
        {
        }
    }
}
