using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for measure values with lower & upper limits.
    /// </summary>
    public partial class _DateRangeValueEncodingDefinition : _BaseRangeValueEncodingDefinition
    {
        /// <summary>
        /// Creates new instance of the <see cref="_DateRangeValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="lowerFieldDefinition">Lower limit field reference.</param>
        /// <param name="upperFieldDefinition">Upper limit field reference.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        public _DateRangeValueEncodingDefinition(
            IGenericDataFieldDefinition<IDateDataField> lowerFieldDefinition,
            IGenericDataFieldDefinition<IDateDataField> upperFieldDefinition,
            Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition) : base(lowerFieldDefinition, upperFieldDefinition, aggregate, excludeNulls, filterDefinition)
        {
        }
    }
}
