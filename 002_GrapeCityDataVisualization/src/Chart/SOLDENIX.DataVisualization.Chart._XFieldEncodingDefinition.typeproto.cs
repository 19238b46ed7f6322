/*
 * Describes the x-axis encoding built on one data field, along with whether nulls are excluded and
 * the filter and sort to apply.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _XFieldEncodingDefinition : IXFieldEncodingDefinition, IIdentifierEncodingDefinition, IEncodingDefinition
    {
        private readonly IDataFieldDefinition _xDataFieldDefinition;

        public _XFieldEncodingDefinition(IDataFieldDefinition fieldDefinition, bool excludeNulls, IFilterDefinition filterDefinition, ISortDefinition sortDefinition)
        {
            _excludeNulls = excludeNulls;
            _xDataFieldDefinition = fieldDefinition;
            _sortDefinition = sortDefinition;
            _filterDefinition = filterDefinition;
        }

        public bool _excludeNulls { get; private set; }
        public IFilterDefinition _filterDefinition { get; private set; }
        public ISortDefinition _sortDefinition { get; private set; }
        public IDataFieldDefinition _getXDataFieldDefinition() { return _xDataFieldDefinition; }
        /// <summary>
        /// Asks the field definition on every call instead of caching, so the identifier is
        /// whatever field name it reports at that moment.
        /// </summary>
        public string _getIdentifier() { return _xDataFieldDefinition._getFieldName(); }
        public string _getLabel() { return _xDataFieldDefinition._label; }
    }
}
