/*
 * Data field definition builder whose factory step accepts only bin data fields, producing a
 * _BinDataFieldDefinition for them and null for any other field.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BinDataFieldDefinitionBuilder : _DataFieldDefinitionBuilder
    {
        /// <summary>
        /// Shared instance; the builder keeps no fields of its own.
        /// </summary>
        public static readonly _BinDataFieldDefinitionBuilder _binDataFieldDefinitionBuilder = new _BinDataFieldDefinitionBuilder();

        protected override IDataFieldDefinition _createDataFieldDefinition(IDataField dataField,  string format, string label)
        {
            if (dataField is IBinDataField)
            {
                return new _BinDataFieldDefinition( dataField as IBinDataField, format, label);
            }
            return null;
        }
    }
}
