/*
 * Data field definition for a bin data field; it reuses the base constructor and returns the
 * stored field cast back to IBinDataField.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public partial class _BinDataFieldDefinition : _DataFieldDefinition, IBinDataFieldDefinition
    {
        public _BinDataFieldDefinition(IBinDataField field, string format, string label)
            : base(field, format, label)
        {
        }

        /// <summary>
        /// Returns null if the stored field is not an IBinDataField.
        /// </summary>
        public IBinDataField binDataField()
        {
            return _dataField as IBinDataField;
        }
    }
}
