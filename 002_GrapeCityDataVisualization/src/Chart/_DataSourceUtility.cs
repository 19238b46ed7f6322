/*
 * Reads one named property from a data item and converts it into a DataValueType. It then converts
 * that into a bool, date, string or number through the OrNull helpers of _DataValueTypeUtility.
 * _ItemsDataSlices describes a subset of an items data source as a list of indexes into its _items
 * list. It does not store the items themselves but looks each one up by position whenever
 * _getItems is called.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataSourceUtility
    {
        /// <summary>
        /// Every typed accessor below starts here, so the property lookup and the first conversion
        /// happen in one place.
        /// </summary>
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
            DataValueType value = _dataValue(item, fieldName);
            // Only string values go through the supplied parser. Values of any other type go
            // straight to _toDateOrNull.
            if (_DataValueTypeUtility._isString(value))
            {
                value = (DataValueType)dateStringParser._parseDate(_DataValueTypeUtility._toString(value));
            }
            return _DataValueTypeUtility._toDateOrNull(value);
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
    /// <summary>
    /// The index list and the data source are fixed at construction, because both setters are
    /// private.
    /// </summary>
    public class _ItemsDataSlices : IItemsDataSlices
    {
        private List<int> _indexesValue;
        private IItemsDataSource _itemsDataSourceValue;
        public _ItemsDataSlices(IItemsDataSource dataSource, List<int> indexes)
        {
            this._itemsDataSource = dataSource;
            this._indexes = indexes;
        }
        /// <summary>
        /// The result follows the index list in order and keeps duplicates; for example, indexes
        /// [3, 0, 3] give item 3, item 0 and item 3 again.
        /// </summary>
        public List<object> _getItems()
        {
            return ArrayExtension.map<object, int>(this._indexes, new Func<int, object>(this._getItemAt));
        }
        public List<int> _indexes
        {
            get
            {
                return this._indexesValue;
            }
            private set
            {
                this._indexesValue = value;
            }
        }
        public IItemsDataSource _itemsDataSource
        {
            get
            {
                return this._itemsDataSourceValue;
            }
            private set
            {
                this._itemsDataSourceValue = value;
            }
        }
        public IDataSource _getDataSource()
        {
            return this._itemsDataSource;
        }
        /// <summary>
        /// This counts the indexes, not the items in the source, and returns the count as a double.
        /// </summary>
        public double _getLength()
        {
            return this._indexes.Count;
        }
        private object _getItemAt(int index)
        {
            return ArrayExtension.@get<object>(this._itemsDataSource._items, index);
        }
    }
}
