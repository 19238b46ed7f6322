/*
 * Date-specific field definition: the field is stored by the base class and read back typed as
 * IDateDataField, both through the explicit generic interface property and through
 * dateDataField(), each using an as cast.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.TypeScript;
    /**
     * @internal
     */
    public class _DateDataFieldDefinition : _DataFieldDefinition, IDateDataFieldDefinition
    {
		public _DateDataFieldDefinition(IDateDataField field, string format, string label)
            : base(field, format, label)
        {
        }

        IDateDataField IGenericDataFieldDefinition<IDateDataField>._dataField => _dataField as IDateDataField;

        /// <summary>
        /// dateDataField
        /// </summary>
		public IDateDataField dateDataField()
        {
            return _dataField as IDateDataField;
        }
    }
}
