/*
 * Orders DataValueType values for sorting, returning a double whose sign gives the order. Nulls
 * and NaN numbers sort after everything else. Numbers and dates compare by difference, strings by
 * localeCompare, and booleans put true before false. Values that match none of these pairs fall
 * through to a final conversion to numbers in _valueTypeToNumber.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DataValueTypeComparer : IComparer<DataValueType>
    {
        public static readonly _DataValueTypeComparer _defaultDataValueTypeComparer = new _DataValueTypeComparer();

        public double _compare(DataValueType a, DataValueType b)
        {
            if (a == null && b == null)
            {
                return 0;
            }

            // double.MaxValue means a comes after b, so a null sorts last; the same extremes are
            // used for NaN and booleans.
            if (a == null)
            {
                return double.MaxValue;
            }

            if (b == null)
            {
                return double.MinValue;
            }

            if (Functions.TypeOf(a) == "Number" && Functions.TypeOf(b) == "Number")
            {
                var bIsNaN = Functions.isNaN((double)b);
                var aIsNaN = Functions.isNaN((double)a);
                if (aIsNaN && bIsNaN)
                {
                    return 0;
                }

                if (aIsNaN)
                {
                    return double.MaxValue;
                }

                if (bIsNaN)
                {
                    return double.MinValue;
                }

                // The result is the raw difference, e.g. 3 and 5 give -2, so only the sign carries
                // meaning.
                return (double)a - (double)b;
            }

            if (Functions.TypeOf(a) == "String" && Functions.TypeOf(b) == "String")
            {
                return ((string)a).localeCompare((string)b);
            }

            if (Functions.TypeOf(a) == "Boolean" && Functions.TypeOf(b) == "Boolean")
            {
                if (a == b)
                {
                    return 0;
                }
                // true sorts before false.
                if (a == true)
                {
                    return double.MinValue;
                }
                return double.MaxValue;
            }

            if (a.Value is Date && b.Value is Date)
            {
                // Dates compare by their valueOf numbers, so the earlier date sorts first.
                return a.valueOf() - b.valueOf();
            }
            if (Functions.TypeOf(a) == "Number" && Functions.isNaN(a))
            {
                return double.MaxValue;
            }
            if (Functions.TypeOf(b) == "Number" && Functions.isNaN(b))
            {
                return double.MinValue;
            }
            // When the kinds differ, a is always placed after b, whichever kind each holds.
            if (Functions.TypeOf(a) != Functions.TypeOf(b))
            {
                return double.MaxValue;
            }
            // Reached only when both sides report the same kind but matched none of the pairs
            // above.
            return _valueTypeToNumber(a) - _valueTypeToNumber(b);
        }

        /// <summary>
        /// Maps a value to a number for the last-resort comparison: numbers as themselves, strings
        /// as 0, true as 1 and false as 0, and dates as valueOf; any other kind throws
        /// TypeNotSupported.
        /// </summary>
        private double _valueTypeToNumber(DataValueType a)
        {
            if (Functions.TypeOf(a) == "Number")
            {
                return (double)a;
            }

            if (Functions.TypeOf(a) == "String")
            {
                return 0;
            }

            if (Functions.TypeOf(a) == "Boolean")
            {
                return (a == true) ? 1 : 0;
            }

            if (a.Value is Date)
            {
                return a.valueOf();
            }

            throw new RuntimeError(ErrorCode.TypeNotSupported, a);
        }
    }
}
