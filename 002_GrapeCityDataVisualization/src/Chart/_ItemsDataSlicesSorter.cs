/*
 * Reorders a set of item data slices by a single data field named in an order-by option. Sorting
 * rearranges a list of item indexes by comparing the items they point to, then wraps the reordered
 * indexes in a new slices object over the same data source. Each comparison reads the field's
 * value from both items according to the field's type and compares them through
 * _DataValueTypeUtility. A descending sort negates the result and clamps it to -1, 0 or 1.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 数据切片列表排序器。
    /// </summary>
    public class _ItemsDataSlicesSorter {
        /// <summary>
        /// The option supplies both the field to sort by and the sort direction.
        /// </summary>
        private readonly IQueryOrderByOption _option;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public _ItemsDataSlicesSorter(IQueryOrderByOption option) {
            this._option = option;
        }

        /// <summary>
        /// 排序。
        /// </summary>
        public IItemsDataSlices _sort(IItemsDataSlices dataSlices) {
            var indexes = dataSlices._indexes.slice();
            // The index values themselves are not compared. Each index picks its item from the
            // data source, and those items are compared.
            indexes.sort((int a, int b)=> {
                // The field and the direction are read from the option on every comparison, not
                // once per sort.
                return this._compare(dataSlices._itemsDataSource._items[a], dataSlices._itemsDataSource._items[b], this._option._getDataField(), this._option._isAscending());
            });

            // The result shares the original data source; only the index order differs.
            return new _ItemsDataSlices(dataSlices._itemsDataSource, indexes);
        }

        private double _compare(object a, object b, IDataField dataField, bool isAscending) {
            var value = this._compare(a, b, dataField);

            // An ascending result is returned without clamping, so its magnitude can be any value
            // the utility produces.
            if(isAscending == false) {
                // Negation reverses the order. For example, a raw result of 3 becomes -3, which
                // the clamp below turns into -1, while a raw result of -0.5 becomes 0.5 and then
                // 1.
                value = value * -1;

                if(value > 0) {
                    value = 1;
                } else if(value < 0) {
                    value = -1;
                }
            }

            // A result of 0 stays 0 in either direction, so items with equal values count as
            // equal.
            return value;
        }

        /// <summary>
        /// 数据值比较。
        /// </summary>
        public double _compare(object a, object b, IDataField dataField) {
            // Each branch reads both values by the field's name with a type-specific reader and
            // then converts them into comparable values.
            if(dataField is INumberDataField) {
                var numberDataField = dataField as INumberDataField;
                return _DataValueTypeUtility._compare(
                    _DataValueTypeUtility._fromNumberOrNull(_DataSourceUtility._numberValueOrNull(a, numberDataField._getName())),
                    _DataValueTypeUtility._fromNumberOrNull(_DataSourceUtility._numberValueOrNull(b, numberDataField._getName())));
            }
            if(dataField is IStringDataField) {
                var stringDataField = dataField as IStringDataField;
                return _DataValueTypeUtility._compare(
                    _DataValueTypeUtility._fromStringOrNull(_DataSourceUtility._stringValueOrNull(a, stringDataField._getName())),
                    _DataValueTypeUtility._fromStringOrNull(_DataSourceUtility._stringValueOrNull(b, stringDataField._getName())));
            }
            // The date field's own parser is passed along so that each item's value can be parsed
            // as a date.
            if(dataField is IDateDataField) {
                var dateDataField = dataField as IDateDataField;
                return _DataValueTypeUtility._compare(
                    _DataValueTypeUtility._fromDateOrNull(_DataSourceUtility._dateValueOrNull(a, dateDataField._getName(), dateDataField._dateParser())),
                    _DataValueTypeUtility._fromDateOrNull(_DataSourceUtility._dateValueOrNull(b, dateDataField._getName(), dateDataField._dateParser())));
            }
            if(dataField is IBooleanDataField) {
                var boolDataField = dataField as IBooleanDataField;
                return _DataValueTypeUtility._compare(
                    _DataValueTypeUtility._fromBoolOrNull(_DataSourceUtility._boolValueOrNull(a, boolDataField._getName())),
                    _DataValueTypeUtility._fromBoolOrNull(_DataSourceUtility._boolValueOrNull(b, boolDataField._getName())));
            }
            // For a field of any other type, or a null field, every pair counts as equal, so the
            // sort cannot order the items by value.
            return 0;
        }
    }
}
