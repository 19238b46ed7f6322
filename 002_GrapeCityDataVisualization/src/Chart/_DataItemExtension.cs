/*
 * Static helpers that read a named property from a plain data item and convert it to a data value,
 * bool, number, string or date. Every typed reader goes through _dataValue. The date reader also
 * runs values that match a fixed type tag through the supplied parser before converting.
 */
using dt = dq;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    //_DataItemExtension
    public class _DataItemExtension {
        // extension for [PlainObject]

        //_dataValue
        public static DataValueType _dataValue(
            object item,
            string fieldName
        ) {
            // Property lookup is left to _Utility; the result is wrapped as a DataValueType so the
            // typed conversions below can share it.
            return _Utility._getPropertyValue(item, fieldName).AsDataValueType();
        }

        //_boolValueOrNull
        public static bool? _boolValueOrNull(
            object item,
            string fieldName
        ) {
            return _dataValue(item, fieldName).AsBool();
        }

        //_dateValueOrNull
        public static Date _dateValueOrNull(
            object item,
            string fieldName,
            IDateStringParser dateStringParser
        ) {
            var value = _dataValue(item, fieldName);
            // Only values whose type tag matches this fixed tag are parsed; other values go
            // straight to AsDate.
            if (Functions.TypeOf(value) == dt.j("",63459)) {
                value = dateStringParser._parseDate(value.AsString());
            }

            return value.AsDate();
        }

        //_stringValueOrNull
        public static string _stringValueOrNull(
            object item,
            string fieldName
        ) {
            return _dataValue(item, fieldName).AsString();
        }

        //_numberValueOrNull
        public static double? _numberValueOrNull(
            object item,
            string fieldName
        ) {
            return _dataValue(item, fieldName).AsDouble();
        }
    }
}
