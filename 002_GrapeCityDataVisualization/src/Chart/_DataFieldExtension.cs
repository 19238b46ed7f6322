/*
 * Reads the value of one schema field from a single data item or from an array of items. Bin
 * fields are first unwrapped to the field they were built from, so lookups use that field's name.
 * _toValue returns the first non-null raw value and turns parsable values into dates for date
 * fields. _toItem dispatches on the field's kind to a typed reader. Each typed reader scans an
 * array in order and returns the first non-null value, reads a single item only when its type tag
 * matches, and otherwise returns null.
 */
using dt = dq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    //_DataFieldExtension
    public class _DataFieldExtension {
        //_getDataField
        public static IDataField _getDataField(IDataField dataField) {
            // Recursion peels nested bins: a bin over a bin over the field "age" resolves to
            // "age".
            if (dataField is IBinDataField) {
                return _getDataField((dataField as IBinDataField).originalField());
            }
            return dataField;
        }
        // _toValue
        public static DataValueType _toValue(IDataField dataField, object items) {
            dataField = _getDataField(dataField);
                //convert
                DataValueType value = null;
                if (items != null) {
                    // Items are scanned in order, and an item whose value for the field is null is
                    // skipped in favour of a later one; scanning stops at the first non-null
                    // value.
                    if (Array.isArray(items)) {
                        foreach (var item in items.asArray<object>()) {
                            var value2 = _DataItemExtension._dataValue(item, dataField._name);
                            if (value2 != null) {
                             value = value2;
                             break;
                            }
                        }
                     } else if (Functions.TypeOf(items) == dt.j("",57589)) {
                         value = _DataItemExtension._dataValue(items, dataField._name); 
                     }
                }
                // Date fields get a second pass: a value whose type tag matches another fixed tag
                // is handed as a string to the field's own parser, and when parsing returns null
                // the raw value is returned unchanged.
                if (dataField is IDateDataField) {
                    var dateDataField = dataField as IDateDataField;
                    if (Functions.TypeOf(value) == dt.j("",62361)) {
                        var date = dateDataField._dateParser()._parseDate(value.AsString());
                        if (date != null) {
                            value = ((DataValueType) date).AsDate();
                        }
                    }
                }
                return value;
              
        }

        // _toItem
        public static DataValueType _toItem(IDataField dataField, object items) {
            dataField = _getDataField(dataField);
            // @bug369 Just the first item determines result
            if (dataField is INumberDataField) {
                return _valuesOfNumericalArray(dataField as INumberDataField, items);
            } else if (dataField is IStringDataField) {
                return _valuesOfStringArray(dataField as IStringDataField, items);
            } else if (dataField is IDateDataField) {
                return _valuesOfDateArray(dataField as IDateDataField, items);
            } else if (dataField is IBooleanDataField) {
                return _valuesOfBooleanArray(dataField as IBooleanDataField, items);
            } else if (dataField is INullDataField) {
                return _valuesOfNullArray(dataField as INullDataField, items);
            }
            return null;
        }


        // _valuesOfStringArray
        private static string _valuesOfStringArray(IStringDataField dimensionDataField, object items) {
            // This reader nests the null check instead of returning early, but the outcome is the
            // same: null input gives null.
            if (items != null) {
                if (Array.isArray(items)) {
                    foreach (var item in items.asArray<object>()) {
                        var firstItem = _DataItemExtension._stringValueOrNull(item, dimensionDataField._name);
                        if (firstItem != null) {
                            return firstItem;
                        }
                    }
                } else if (Functions.TypeOf(items) == dt.j("",63134)) {
                    return _DataItemExtension._stringValueOrNull(items, dimensionDataField._name);
                }
            }
            return null;
        }

        // _valuesOfNumericalArray
        private static double? _valuesOfNumericalArray(INumberDataField dimensionDataField, object items) {
            if (items == null) {
                return null;
            }
            // An array whose items all give null falls through to the final return null.
            if (Array.isArray(items)) {
                foreach (var item in items.asArray<object>()) {
                    var firstItem = _DataItemExtension._numberValueOrNull(item, dimensionDataField._name);
                    if (firstItem != null) {
                        return firstItem;
                    }
                }
            }
            else if (Functions.TypeOf(items) == dt.j("",57876)) {
                return _DataItemExtension._numberValueOrNull(items, dimensionDataField._name);
            }
            return null;
        }

        // _valuesOfBooleanArray
        private static bool? _valuesOfBooleanArray(IBooleanDataField dimensionDataField, object items) {
            if (items == null) {
                return null;
            }
            if (Array.isArray(items)) {
                foreach (var item in items.asArray<object>()) {
                    var firstItem = _DataItemExtension._boolValueOrNull(item, dimensionDataField._name);
                    if (firstItem != null) {
                        return firstItem;
                    }
                }
            }
            else if (Functions.TypeOf(items) == dt.j("",63075)) {
                return _DataItemExtension._boolValueOrNull(items, dimensionDataField._name);
            }
            return null;
        }

        // _valuesOfDateArray
        private static Date _valuesOfDateArray(IDateDataField dimensionDataField, object items) {
            if (items == null) {
                return null;
            }
            // The branches are inverted compared with the other readers, but the rules are the
            // same; each lookup passes the field's parser so that string values can still become
            // dates.
            if (!(Array.isArray(items))) {
                if (Functions.TypeOf(items) == dt.j("",58198)) {
                    return _DataItemExtension._dateValueOrNull(items, dimensionDataField._name,
                         dimensionDataField._dateParser());
                }
            }
            else {
                foreach (var item in items.asArray<object>()) {
                      var firstItem = _DataItemExtension._dateValueOrNull(item, dimensionDataField._name, dimensionDataField._dateParser());
                    if (firstItem != null) {
                        return firstItem;
                    }
                }
            }
            return null;
        }

        // _valuesOfNullArray
        // [NullDataField]
        private static DataValueType _valuesOfNullArray(INullDataField dimensionDataField, object items) {
            // Null fields carry no value, so any input gives null.
            return null;
        }
    }
}
