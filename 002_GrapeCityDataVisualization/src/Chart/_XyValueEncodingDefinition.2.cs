/*
 * Value encoding pairing an x field encoding with a y data field. Null exclusion, filter and sort
 * go to the value base. The two definitions are kept in private fields and exposed through
 * getters.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XyValueEncodingDefinition : _BaseValueEncodingDefinition, IXyValueEncodingDefinition
    {
        /// <summary>
        /// The x side; it is reachable only through its getter and plays no part in the identifier
        /// or label.
        /// </summary>
        private readonly IXFieldEncodingDefinition _xFieldDefinition;
        private readonly IDataFieldDefinition _fieldDefinition;

        public _XyValueEncodingDefinition(
            IXFieldEncodingDefinition xFieldDefinition,
            IDataFieldDefinition fieldDefinition,
            bool excludeNulls,
            IFilterDefinition filterDefinition, ISortDefinition sortDefinition)
            : base(excludeNulls, filterDefinition, sortDefinition)
        {
            _xFieldDefinition = xFieldDefinition;
            _fieldDefinition = fieldDefinition;
        }

        public IDataFieldDefinition _getDataFieldDefinition() => _fieldDefinition;

        public IXFieldEncodingDefinition _getXFieldEncodingDefinition() => _xFieldDefinition;

        /// <summary>
        /// Built from the y data field alone, so two encodings that share y but differ in x get the
        /// same identifier.
        /// </summary>
        public override string _getIdentifier()
        {
            return _fieldDefinition._getFieldName();
        }

        public override string _getLabel()
        {
            return _fieldDefinition._label;
        }
    }
}
