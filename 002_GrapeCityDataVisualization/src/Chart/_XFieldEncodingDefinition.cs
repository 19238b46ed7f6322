/*
 * Describes the X dimension of a Cartesian plot by wrapping one data field definition together
 * with a null-exclusion flag, a filter and a sort. The identifier and label are not stored. Each
 * call reads them through to the wrapped field definition.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the X encoding of a Cartesian plot.
    /// </summary>
    public class _XFieldEncodingDefinition : IXFieldEncodingDefinition, IDimensionEncodingDefinition, IEncodingDefinition
    {
        private readonly IDataFieldDefinition _xDataFieldDefinition;

        public _XFieldEncodingDefinition(
            IDataFieldDefinition fieldDefinition, 
            bool excludeNulls,
            IFilterDefinition filterDefinition,
            ISortDefinition sortDefinition
        )
        {
            _xDataFieldDefinition = fieldDefinition;
            _excludeNulls = excludeNulls;
            _filterDefinition = filterDefinition;
            _sortDefinition = sortDefinition;
        }

        /// <summary>
        /// These three properties are assigned only in the constructor and stay unchanged
        /// afterwards.
        /// </summary>
        public bool _excludeNulls { get; private set; }

        public IFilterDefinition _filterDefinition { get; private set; }

        public ISortDefinition _sortDefinition { get; private set; }

        public IDataFieldDefinition _getXDataFieldDefinition()
        {
            return _xDataFieldDefinition;
        }

        public string _getIdentifier()
        {
            // The identifier is the encoding name of the wrapped field's underlying data field. It
            // is recomputed on every call, and a null field definition makes this throw.
            return _xDataFieldDefinition._getDataField()._getEncodingName();
        }

        public string _getLabel()
        {
            return _xDataFieldDefinition._label;
        }
    }
}
