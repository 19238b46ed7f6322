/*
 * Generic legend encoding for an aggregated field. The constructor takes the label from the field
 * definition and the format from DataFieldDefinitionTd.GetDataFieldFormatter. It passes both with
 * the sort definition to the legend base, then stores the typed field and the aggregate.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateFieldLegendEncodingDefinition<TDataFieldDefinition> : _BaseLegendEncodingDefinition, IAggregateFieldLegendEncodingDefinition
        where TDataFieldDefinition:IDataFieldDefinition
    {
        protected readonly TDataFieldDefinition _dataFieldDefinition;

        public _AggregateFieldLegendEncodingDefinition(
            TDataFieldDefinition fieldDefinition, 
            Options.Aggregate aggregate, 
            ISortDefinition sortDefinition)
            : base(fieldDefinition._label, sortDefinition, DataFieldDefinitionTd.GetDataFieldFormatter((IDataFieldDefinition)fieldDefinition))
        {
            if (fieldDefinition == null)
                throw new AssertError(ErrorCode.Null_ArgumentNull);
            _dataFieldDefinition = fieldDefinition;
            _aggregate = aggregate;
        }

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public Options.Aggregate _aggregate { get; private set; }

        /// <summary>
        /// Exposes the stored field through the non-generic interface; the type constraint
        /// guarantees that this cast holds.
        /// </summary>
        public IDataFieldDefinition _getFieldDefinition() => (IDataFieldDefinition)_dataFieldDefinition;
    }
}
