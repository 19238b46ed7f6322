/*
 * Legend encoding for an aggregated number field. It forwards the typed number field definition,
 * aggregate and sort definition unchanged to the generic aggregate-field legend base, which fills
 * in the label and format.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _AggregateNumberFieldLegendEncodingDefinition : _AggregateFieldLegendEncodingDefinition<IGenericDataFieldDefinition<INumberDataField>>, IAggregateNumberFieldLegendEncodingDefinition
    {
        public _AggregateNumberFieldLegendEncodingDefinition(
            IGenericDataFieldDefinition<INumberDataField> fieldDefinition,
            Options.Aggregate aggregate,
            ISortDefinition sortDefinition)
            : base(
                  fieldDefinition,
                  aggregate,
                  sortDefinition)
        {

        }

        /// <summary>
        /// Hands back the base's stored field, still typed as a number field definition.
        /// </summary>
        public IGenericDataFieldDefinition<INumberDataField> _getNumberFieldDefinition() => _dataFieldDefinition;
    }
}
