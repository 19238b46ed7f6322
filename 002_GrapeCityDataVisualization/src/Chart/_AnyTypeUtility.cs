using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Utility class to convert an <see cref="Object"/> to a specified <see cref="Type"/> object.
    /// </summary>
    public class _AnyTypeUtility
    {
        /// <summary>
        /// Converts the object to a number, or returns null if the object is null.
        /// </summary>
        public static double? _toNumberOrNull(Object value){
            if (value == null)
            {
                return null;
            }
            return _Utility._anyObjectToNumber(value);
        }

        /// <summary>
        /// Converts the object to a string, or returns null if the object is null.
        /// </summary>
        public static string _toStringOrNull(Object value){
            if (value == null)
            {
                return null;
            }
            return _Utility._anyObjectToString(value);
        }

        /// <summary>
        /// Converts the object to a date, or returns null if the object is null.
        /// </summary>
        public static Date _toDateOrNull(Object value){
            if (value == null)
            {
                return null;
            }
            return _Utility._anyObjectToDate(value);
        }
    }
}
