/*
 * Holds a detail encoding definition together with one key value. When the key is a string, the
 * definition's field is a date field, and the field's date parser gives a date, the key is
 * replaced by that date at construction. Otherwise the key is kept as given, and _key returns
 * whichever value was stored.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DetailValue : IDetailValue
    {
        private readonly ISingleFieldDetailEncodingDefinition _detailDefinition;
        private readonly DataValueType _keyValue;

        public _DetailValue(ISingleFieldDetailEncodingDefinition definition, DataValueType key)
        {
            this._detailDefinition = definition;
            // _parseKey reads the definition from the _detailDefinition field rather than its
            // parameter, so the field must be assigned first.
            this._keyValue = this._parseKey(definition, key);
        }

        public ISingleFieldDetailEncodingDefinition _definition()
        {
            return this._detailDefinition;
        }

        public DataValueType _key()
        {
            return this._keyValue;
        }

        private DataValueType _parseKey(ISingleFieldDetailEncodingDefinition definition, DataValueType key)
        {
            IDataField dataField = this._detailDefinition._dataFieldDefinition._getDataField();
            if (_DataValueTypeUtility._isString(key))
            {
                if (dataField is IDateDataField)
                {
                    IDateStringParser dateParser = (dataField as IDateDataField)._dateParser();
                    if (dateParser != null)
                    {
                        TypeScript.Date date = dateParser._parseDate(_DataValueTypeUtility._toString(key));
                        if (date != null)
                        {
                            return _DataValueTypeUtility._fromDateOrNull(date);
                        }
                    }
                }
            }
            // Non-string keys, non-date fields, a missing parser or a failed parse all leave the
            // key unchanged.
            return key;
        }
    }
}
