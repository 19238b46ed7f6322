namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Represents encoding definition for measure values paired with an x coordinate field.
    /// </summary>
    public class _XyValueEncodingDefinition : _BaseValueEncodingDefinition, IXyValueEncodingDefinition
    {
        private readonly IXFieldEncodingDefinition _xFieldEncodingDefinition;

        private readonly IDataFieldDefinition _dataFieldDefinition;

        /// <summary>
        /// Creates new instance of the <see cref="_XyValueEncodingDefinition"/> class.
        /// </summary>
        /// <param name="xFieldDefinition">Coordinate encoding data field definition.</param>
        /// <param name="fieldDefinition">Definition of field containing measure value.</param>
        /// <param name="excludeNulls">Should exclude nulls.</param>
        /// <param name="filterDefinition">Filter definition.</param>
        /// <param name="sortDefinition">Sort definition.</param>
        public _XyValueEncodingDefinition(
            IXFieldEncodingDefinition xFieldDefinition,
            IDataFieldDefinition fieldDefinition,
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition) :
            base(excludeNulls, filterDefinition, sortDefinition)
        {
            _xFieldEncodingDefinition = xFieldDefinition;
            _dataFieldDefinition = fieldDefinition;
        }

        /// <summary>
        /// Gets definition of field containing measure value.
        /// </summary>
        public IDataFieldDefinition _getDataFieldDefinition()
        {
            return _dataFieldDefinition;
        }

        /// <summary>
        /// Gets coordinate encoding data field definition.
        /// </summary>
        public IXFieldEncodingDefinition _getXFieldEncodingDefinition()
        {
            return _xFieldEncodingDefinition;
        }

        /// <summary>
        /// Gets value encoding identifier.
        /// </summary>
        public override string _getIdentifier()
        {
            return _dataFieldDefinition._getDataField()._getEncodingName();
        }

        /// <summary>
        /// Gets value encoding label.
        /// </summary>
        public override string _getLabel()
        {
            return _dataFieldDefinition._label;
        }
    }
}
