/*
 * Reads a named field from a data item and converts it to a nullable bool, date, string or number
 * through the DataValueType conversions, with every accessor using _dataValue as its first step.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using _DataValueTypeUtility = GrapeCity.DataVisualization.Chart._DataValueTypeUtility;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSourceUtility
    {
        public static DataValueType _dataValue(object item, string fieldName)
        {
            return _DataValueTypeUtility._toDataValueTypeOrNull(_Utility._getPropertyValue(item, fieldName));
        }

        public static bool? _boolValueOrNull(object item, string fieldName)
        {
            return _DataValueTypeUtility._toBoolOrNull(_dataValue(item, fieldName));
        }

        public static Date _dateValueOrNull(object item, string fieldName, IDateStringParser dateStringParser)
        {
            DataValueType dataValue = _dataValue(item, fieldName);
            //对于日期类型字符串转换
            if (_DataValueTypeUtility._isString(dataValue))
            {
                dataValue = dateStringParser._parseDate(_DataValueTypeUtility._toString(dataValue));
            }
            return _DataValueTypeUtility._toDateOrNull(dataValue);
        }

        public static string _stringValueOrNull(object item, string fieldName)
        {
            return _DataValueTypeUtility._toStringOrNull(_dataValue(item, fieldName));
        }

        public static double? _numberValueOrNull(object item, string fieldName)
        {
            return _DataValueTypeUtility._toNumberOrNull(_dataValue(item, fieldName));
        }
    }
}
