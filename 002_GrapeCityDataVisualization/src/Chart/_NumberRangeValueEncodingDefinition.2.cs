/*
 * Range value encoding limited to number fields. The constructor accepts only number-typed lower
 * and upper field definitions and forwards them, with the aggregate, null exclusion and filter, to
 * the range base, which builds identifiers and labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _NumberRangeValueEncodingDefinition : _BaseRangeValueEncodingDefinition, IRangeValueEncodingDefinition
    {
        public _NumberRangeValueEncodingDefinition(
            IGenericDataFieldDefinition<INumberDataField> lowerFieldDefinition,
            IGenericDataFieldDefinition<INumberDataField> upperFieldDefinition,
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
