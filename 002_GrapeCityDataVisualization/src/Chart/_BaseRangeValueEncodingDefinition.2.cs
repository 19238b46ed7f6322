/*
 * Abstract value encoding over two fields that mark the lower and upper ends of a range, with an
 * optional aggregate. This class always passes null as the sort definition, so range encodings
 * built from it carry no sort. The identifier and label join the two fields' names or labels.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public abstract class _BaseRangeValueEncodingDefinition : _BaseValueEncodingDefinition, IRangeValueEncodingDefinition
    {
        public _BaseRangeValueEncodingDefinition(
            IDataFieldDefinition lowerFieldDefinition,
            IDataFieldDefinition upperFieldDefinition,
            Options.Aggregate? aggregate,
            bool excludeNulls,
            IFilterDefinition filterDefinition) 
            : base(excludeNulls, filterDefinition, null)
        {
            _lowerFieldDefinition = lowerFieldDefinition;
            _upperFieldDefinition = upperFieldDefinition;
            _aggregate = aggregate;
        }

        public IDataFieldDefinition _lowerFieldDefinition { get; private set; }
        public IDataFieldDefinition _upperFieldDefinition { get; private set; }
        public Options.Aggregate? _aggregate { get; private set; }

        public override string _getIdentifier()
        {
            // For lower and upper fields named min and max, the identifier is "min - max"; the
            // order is always lower first.
            return _lowerFieldDefinition._getFieldName() + " - " + _upperFieldDefinition._getFieldName();
        }

        public override string _getLabel()
        {
            // The same joining rule is applied to the labels, so Low and High give "Low - High".
            return _lowerFieldDefinition._label + " - " + _upperFieldDefinition._label;
        }
    }
}
