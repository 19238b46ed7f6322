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
            if (DataValueTypeUtil.isString(key))
            {
                if (dataField is IDateDataField)
                {
                    IDateStringParser dateParser = (dataField as IDateDataField)._dateParser();
                    if (dateParser != null)
                    {
                        TypeScript.Date date = dateParser._parseDate(DataValueTypeUtil.asString(key));
                        if (date != null)
                        {
                            return DataValueTypeUtil.asDateString(date);
                        }
                    }
                }
            }
            return key;
        }
    }
}
