/*
 * Legend encoding for an aggregated bin field. It passes the typed bin field definition, aggregate
 * and sort definition unchanged to the generic aggregate-field legend base, and that base derives
 * the label and format.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateBinFieldLegendEncodingDefinition : _AggregateFieldLegendEncodingDefinition<IGenericDataFieldDefinition<IBinDataField>>, IAggregateBinFieldLegendEncodingDefinition
    {
        public _AggregateBinFieldLegendEncodingDefinition(
            IGenericDataFieldDefinition<IBinDataField> fieldDefinition,
            Options.Aggregate aggregate,
            ISortDefinition sortDefinition)
            : base(
                  fieldDefinition,
                  aggregate, 
                  sortDefinition)
        {

        }

        /// <summary>
        /// Returns the object the base stored, typed as a bin field definition so callers need no
        /// cast.
        /// </summary>
        public IGenericDataFieldDefinition<IBinDataField> _getBinFieldDefinition() => _dataFieldDefinition;
    }
}
