/*
 * Turns an item into the key it is grouped by. The key is the item's value for one data field. If
 * a date mode is set and the value is a date, the date is first reduced with
 * _DateUtility._groupByDateMode.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ItemsQueryGroupingKeyBuilder : IItemsGroupingKeyBuilder<DataValueType>
    {
        private readonly IDataFieldDefinition _dataFieldDefinition;
        private readonly DateMode? _dateMode;

        public _ItemsQueryGroupingKeyBuilder(IDataFieldDefinition dataFieldDefinition, DateMode? dateMode = null)
        {
            _dataFieldDefinition = dataFieldDefinition;
            _dateMode = dateMode;
        }

        public DataValueType _buildGroupingKey(object item)
        {
            var value = _dataFieldDefinition._getDataField()._toValue(item);

            if (value._isDate())
            {
                // Without a date mode, a date value is returned unchanged, so each distinct date
                // forms its own group.
                if (_dateMode != null)
                    return _DateUtility._groupByDateMode(value._toDate(), _dateMode.Value);
            }

            return value;
        }
    }
}
