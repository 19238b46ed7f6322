namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for legend that contains aggregated bin field content. 
    /// </summary>
    public class _AggregateBinFieldLegendEncodingDefinition : _AggregateFieldLegendEncodingDefinition<IGenericDataFieldDefinition<IBinDataField>>, IAggregateBinFieldLegendEncodingDefinition
    {
        /// <summary>
        /// Creates new instance of the <see cref="_AggregateBinFieldLegendEncodingDefinition"/> class.
        /// </summary>
        /// <param name="fieldDefinition">Definition of field with aggregated content.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _AggregateBinFieldLegendEncodingDefinition(
            IGenericDataFieldDefinition<IBinDataField> fieldDefinition,
            Options.Aggregate aggregate,
            ISortDefinition sortDefinition) : base(fieldDefinition, aggregate, sortDefinition)
        {
        }

        /// <summary>
        /// Gets definition of field with aggregated content.
        /// </summary>
        public IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition()
        {
            return _dataFieldDefinition;
        }
    }
}
