/*
 * Turns a field specification string into a typed data field definition. _buildDataFieldDefinition
 * splits the string on a separator and resolves the first part against the schema through
 * _getDataField. It then rejoins any remaining parts into the format via _getFormat and passes
 * field, format and label to _createDataFieldDefinition. That factory picks the definition class
 * from the field's interface, and subclasses override it to accept only one field kind. Every
 * failure along the way returns null rather than throwing.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    /**
     * @internal
     */
    public class _DataFieldDefinitionBuilder : IDataFieldDefinitionBuilder
    {
        /// <summary>
        /// _dataFieldDefinitionBuilder
        /// </summary>
		public static readonly _DataFieldDefinitionBuilder _dataFieldDefinitionBuilder = new _DataFieldDefinitionBuilder();

        /// <summary>
        /// _createDataFieldDefinition
        /// </summary>
		protected virtual IDataFieldDefinition _createDataFieldDefinition(IDataField dataField, string format, string label)
        {
            // Interfaces are tested in this order, so a field implementing several gets the
            // definition for the first match; boolean, string and null fields all share the plain
            // _DataFieldDefinition.
            if (dataField is IBooleanDataField)
            {
                return new _DataFieldDefinition(dataField, format, label);
            }
            if (dataField is IDateDataField)
            {
                return new _DateDataFieldDefinition(dataField as IDateDataField, format, label);
            }
            if (dataField is INumberDataField)
            {
                return new _NumberDataFieldDefinition(dataField as INumberDataField, format, label);
            }
            if (dataField is IStringDataField)
            {
                return new _DataFieldDefinition(dataField, format, label);
            }
            if (dataField is IBinDataField)
            {
                return new _BinDataFieldDefinition(dataField as IBinDataField, format, label);
            }
            if (dataField is INullDataField)
            {
                return new _DataFieldDefinition(dataField, format, label);
            }
            {
                // Any other field kind yields null, which _buildDataFieldDefinition returns
                // unchanged to its caller.
                return null;
            }
        }

        /// <summary>
        /// _getDataField
        /// </summary>
		private IDataField _getDataField(IDataSchema dataSchema, string fieldName)
        {
            // The part is trimmed and then normalized by the escaping utility before the schema
            // lookup; a null result from the schema ends the build in _buildDataFieldDefinition.
            string normalizedName = _EscapedCharacterStringUtility._normalize(_EscapedCharacterStringUtility._trim(fieldName));
            return dataSchema._getDataField(normalizedName);
        }

        /// <summary>
        /// _getFormat
        /// </summary>
		private string _getFormat(List<string> parts, double count)
        {
            // One part means no format. With exactly two parts the second part is the format. With
            // more, every part from index 1 on is joined back with the same separator, so parts f,
            // a, b give the format a + separator + b and a format can itself contain the
            // separator.
            if (count < 2)
            {
                return null;
            }
            return count == 2 ? ArrayExtension.get(parts, 1) : ArrayExtension.slice(parts, 1).join(TypeConvert.ToString(9962 - 9962));
        }

        /// <summary>
        /// _buildDataFieldDefinition
        /// </summary>
		public IDataFieldDefinition _buildDataFieldDefinition(string fieldWithFormat, IDataSchema dataSchema, string label)
        {
            // Null or empty input returns null before any splitting happens.
            if (_NativeExtension._isNullOrEmptyString(fieldWithFormat))
            {
                return null;
            }

            List<string> parts = _EscapedCharacterStringUtility._split(fieldWithFormat, TypeConvert.ToString(9962 - 9962));
            double count = parts.Count;
            // Guards against the escaping split returning no parts at all.
            if (count < 1)
            {
                return null;
            }

            IDataField dataField = this._getDataField(dataSchema, ArrayExtension.get(parts, 0));
            if (dataField == null)
            {
                return null;
            }

            string format = this._getFormat(parts, count);
            return _createDataFieldDefinition(dataField, format, label);
        }
    }
}
