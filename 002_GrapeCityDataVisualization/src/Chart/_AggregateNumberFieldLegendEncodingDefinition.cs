namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for legend that contains aggregated number field content.
    /// </summary>
    public class _AggregateNumberFieldLegendEncodingDefinition : 
        _AggregateFieldLegendEncodingDefinition<IGenericDataFieldDefinition<INumberDataField>>, IAggregateNumberFieldLegendEncodingDefinition
    {
        /// <summary>
        /// Creates new instance of the <see cref="_AggregateNumberFieldLegendEncodingDefinition"/> class.
        /// </summary>
        /// <param name="fieldDefinition">Definition of field with aggregated content.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _AggregateNumberFieldLegendEncodingDefinition(
            IGenericDataFieldDefinition<INumberDataField> fieldDefinition,
            Options.Aggregate aggregate, 
            ISortDefinition sortDefinition) : base(fieldDefinition, aggregate, sortDefinition)
        {
        }

        /// <summary>
        /// Gets definition of field with aggregated content.
        /// </summary>
        public IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition()
        {
            return _dataFieldDefinition;
        }
    }
}
