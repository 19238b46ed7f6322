using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base encoding definition for legend that contains aggregated field content.
    /// </summary>
    public class _AggregateFieldLegendEncodingDefinition<TDataFieldDefinition> : 
        _BaseLegendEncodingDefinition, IAggregateFieldLegendEncodingDefinition
        where TDataFieldDefinition: class, IDataFieldDefinition
    {
        /// <summary>
        /// Creates new instance of the <see cref="_AggregateFieldLegendEncodingDefinition{TDataFieldDefinition}"/> class.
        /// </summary>
        /// <param name="fieldDefinition">Definition of field with aggregated content.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _AggregateFieldLegendEncodingDefinition(
            TDataFieldDefinition fieldDefinition,
            Options.Aggregate aggregate,
            ISortDefinition sortDefinition) : base(fieldDefinition._label, sortDefinition, fieldDefinition._format)
        {
            this._dataFieldDefinition = fieldDefinition ?? throw new AssertError(ErrorCode.ArgumentNull);
            this._aggregate = aggregate;
        }

        /// <summary>
        /// Definition of field with aggregated content.
        /// </summary>
        protected readonly TDataFieldDefinition _dataFieldDefinition;

        /// <summary>
        /// Aggregate function name.
        /// </summary>
        public Options.Aggregate _aggregate { get; private set; }

        /// <summary>
        /// Gets definition of field with aggregated content.
        /// </summary>
        public IDataFieldDefinition _getFieldDefinition()
        {
            return _dataFieldDefinition;
        }
    }
}
