using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for measue values.
    /// </summary>
    public class _AggregateValueEncodingDefinition: 
        _BaseValueEncodingDefinition, IAggregateValueEncodingDefinition
    {
        /// <summary>
        /// Definition of field containing measure value.
        /// </summary>
        public IDataFieldDefinition _fieldDefinition { get; private set; }

        /// <summary>
        /// Aggregate function.
        /// </summary>
        public Aggregate? _aggregate { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="_AggregateValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="fieldDefinition">Definition of field containing measure value.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="excludeNulls">Should exlude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _AggregateValueEncodingDefinition(
            IDataFieldDefinition fieldDefinition,
            Options.Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition) :
            base(excludeNulls, filterDefinition, sortDefinition)
        {
            _fieldDefinition = fieldDefinition;
            _aggregate = aggregate;
        }

        /// <summary>
        /// Gets value encoding identifier.
        /// </summary>
        public override string _getIdentifier()
        {
            return _fieldDefinition._getDataField()._getEncodingName();
        }

        /// <summary>
        /// Gets value encoding label.
        /// </summary>
        public override string _getLabel()
        {
            return _fieldDefinition._label;
        }
    }
}
