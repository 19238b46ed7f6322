/*
 * Builds data field definitions for a stock chart's x values, accepting only date fields, which
 * get a date-specific definition, and string fields, which get the generic one; any other field
 * type yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _StockXDataFieldDefinitionBuilder : _DataFieldDefinitionBuilder
    {
        static public readonly _StockXDataFieldDefinitionBuilder _stockXDataFieldDefinitionBuilder = new _StockXDataFieldDefinitionBuilder();

        protected override IDataFieldDefinition _createDataFieldDefinition(IDataField dataField, string format, string label)
        {
            if(dataField is IDateDataField)
            {
                return new _DateDataFieldDefinition(dataField as IDateDataField, format, label);
            }
            else if(dataField is IStringDataField)
            {
                return new _DataFieldDefinition(dataField, format, label);
            }
            return null;
        }

    }
}
