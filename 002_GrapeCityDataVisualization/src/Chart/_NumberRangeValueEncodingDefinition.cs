using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for measure values with lower & upper limits.
    /// </summary>
    public partial class _NumberRangeValueEncodingDefinition : _BaseRangeValueEncodingDefinition
    {
        /// <summary>
        /// Creates new instance of the <see cref="_NumberRangeValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="lowerFieldDefinition">Lower limit field definition.</param>
        /// <param name="upperFieldDefinition">Upper limit field definition.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        public _NumberRangeValueEncodingDefinition(
            IGenericDataFieldDefinition<INumberDataField> lowerFieldDefinition,
            IGenericDataFieldDefinition<INumberDataField> upperFieldDefinition,
            Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition) : base(lowerFieldDefinition, upperFieldDefinition, aggregate, excludeNulls, filterDefinition)
        {
        }
    }
}
