using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    //_DataValueTypeExtension
    // Reads a data item's value as a DataValueType, and a DataValueType as a plain value; null stays null.
    public static class _DataValueTypeExtension {
        public static DataValueType AsDataValueType(this object value) {
            return value == null ? null : (value as DataValueType ?? new DataValueType(value));
        }

        public static string AsString(this DataValueType value) {
            return value;
        }

        public static Date AsDate(this DataValueType value) {
            return value;
        }

        public static double? AsDouble(this DataValueType value) {
            return value;
        }

        public static bool? AsBool(this DataValueType value) {
            return value?.Value as bool?;
        }
    }
}
