/*
 * Builds the grouping key for one item from a single data field. The field's value is read from
 * the item. When that value is a date and a date mode was given, the key is the result of
 * _DateUtility._groupByDateMode for that mode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGroupingKeyBuilder : IItemsGroupingKeyBuilder<DataValueType>
    {
        IDataFieldDefinition _dataFieldDefinition;
        DateMode? _dateMode;

        public _ItemsQueryGroupingKeyBuilder(IDataFieldDefinition dataFieldDefinition, DateMode? dateMode = null)
        {
            this._dataFieldDefinition = dataFieldDefinition;
            this._dateMode = dateMode;
        }

        public DataValueType _buildGroupingKey(object item)
        {
            DataValueType key = _DataFieldExtension._toValue(_dataFieldDefinition._getDataField(), item);
            if (_DataValueTypeUtility._isDate(key))
            {
                if (this._dateMode != null)
                {
                    return _DateUtility._groupByDateMode(_DataValueTypeUtility._toDate(key), this._dateMode.Value);
                }
            }
            // Non-date values, and dates when no date mode was given, are returned unchanged.
            return key;
        }
    }
}
