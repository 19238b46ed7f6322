/*
 * Value encoding for one data field with an optional aggregate, where null means no aggregate was
 * given. Null exclusion, filter and sort go to the value base.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateValueEncodingDefinition : _BaseValueEncodingDefinition, IAggregateValueEncodingDefinition
    {
        public _AggregateValueEncodingDefinition(
            IDataFieldDefinition fieldDefinition,
            Options.Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition, ISortDefinition sortDefinition) 
            : base(excludeNulls, filterDefinition, sortDefinition)
        {
            _fieldDefinition = fieldDefinition;
            _aggregate = aggregate;
        }

        public IDataFieldDefinition _fieldDefinition { get; private set; }
        public Options.Aggregate? _aggregate { get; private set; }

        /// <summary>
        /// Reads the field name on every call rather than caching it.
        /// </summary>
        public override string _getIdentifier()
        {
            return _fieldDefinition._getFieldName();
        }

        /// <summary>
        /// The display label is the field's own label, so a field named sales labelled Revenue
        /// shows Revenue.
        /// </summary>
        public override string _getLabel()
        {
            return _fieldDefinition._label;
        }
    }
}
