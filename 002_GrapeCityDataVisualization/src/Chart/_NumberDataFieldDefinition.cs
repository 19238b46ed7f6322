/*
 * Number-specific field definition: the field is stored by the base class and read back typed as
 * INumberDataField, both through the explicit generic interface property and through
 * numberDataField(), each using an as cast.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    /**
     * @internal
     */
    public class _NumberDataFieldDefinition : _DataFieldDefinition, INumberDataFieldDefinition
    {
		public _NumberDataFieldDefinition(INumberDataField field, string format, string label)
            : base(field, format, label)
        {
        }

        INumberDataField IGenericDataFieldDefinition<INumberDataField>._dataField => _dataField as INumberDataField;

        /// <summary>
        /// numberDataField
        /// </summary>
		public INumberDataField numberDataField()
        {
            return _dataField as INumberDataField;
        }
    }
}
