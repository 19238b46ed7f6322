using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents base encoding definition for measure values with lower & upper limits.
    /// </summary>
    public abstract class _BaseRangeValueEncodingDefinition : _BaseValueEncodingDefinition,
        IRangeValueEncodingDefinition
    {
        /// <summary>
        /// Lower limit field definition.
        /// </summary>
        public IDataFieldDefinition _lowerFieldDefinition { get; private set; }

        /// <summary>
        /// Upper limit field definition.
        /// </summary>
        public IDataFieldDefinition _upperFieldDefinition { get; private set; }

        /// <summary>
        /// Aggregate function.
        /// </summary>
        public Aggregate? _aggregate { get; private set; }

        /// <summary>
        /// Creates new instance of the <see cref="_BaseRangeValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="lowerFieldDefinition">Lower limit field definition.</param>
        /// <param name="upperFieldDefinition">Upper limit field definition.</param>
        /// <param name="aggregate">Aggregate function.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        public _BaseRangeValueEncodingDefinition(
            IDataFieldDefinition lowerFieldDefinition,
            IDataFieldDefinition upperFieldDefinition,
            Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition) : base(excludeNulls, filterDefinition, null)
        {
            _lowerFieldDefinition = lowerFieldDefinition;
            _upperFieldDefinition = upperFieldDefinition;
            _aggregate = aggregate;
        }

        /// <summary>
        /// Gets value encoding identifier.
        /// </summary>
        public override string _getIdentifier()
        {
            return _lowerFieldDefinition._getDataField()._getEncodingName() + "+" +
                _upperFieldDefinition._getDataField()._getEncodingName();
        }

        /// <summary>
        /// Gets value encoding label.
        /// </summary>
        public override string _getLabel()
        {
            return _lowerFieldDefinition._label + "-" +
                _upperFieldDefinition._label;
        }
    }
}
