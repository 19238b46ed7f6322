/*
 * Static aggregates over lists of nullable doubles: inclusive and exclusive percentiles, sum,
 * average, max, min, median and count. The percentile and median methods sort with nulls ranked as
 * 0, while Sum, Average, Max and Min first drop null and NaN entries. Each method stands alone
 * except Average, which relies on Sum.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart {
    public class _Statics
    {
        public static double? PercentileINC(List<double?> array, double percentile)
        {
            var index = default(double);
            var result = default(double?);
            double intPart;
            double delta;
            double? value, value_next;
            // A percentile outside 0..1 yields NaN rather than null.
            if (percentile < 0 || percentile > 1)
            {
                return double.NaN;
            }
            // Multiplying by 100 here and dividing by 100 below cancels out, so the index is
            // percentile × (Count − 1).
            percentile *= 100;
            array.sort((a, b) => _Utility._toNonNullNumber(a, 0) - _Utility._toNonNullNumber(b, 0));
            index = percentile / 100 * (array.Count - 1);
            // A whole-number index lands exactly on an element, so no interpolation is needed. For
            // example, five values with percentile 0.25 give index 1.
            if (GrapeCity.DataVisualization.TypeScript.Math.floor((double?)index) == index)
            {
                result = array.get(index);
                return result;
            }

            // Linear interpolation between neighbours. For example, [1,2,3,4,5] at 0.3 gives index
            // 1.2, so 2 + (3 − 2) × 0.2 = 2.2.
            intPart = GrapeCity.DataVisualization.TypeScript.Math.floor((double?)index);
            delta = index - intPart;
            value = array.get(intPart);
            value_next = array.get(intPart + 1);
            if (value != null && value_next != null){
                result = value + ((value_next - value) * delta);
                return result;
            }
            return result = null;
        }

        public static double? PercentileEXC(List<double?> ser, double q)
        {
            double? valueAt, valueNext;
            var sortedInput = ArrayExtension.sort(ser, (a, b) => _Utility._toNonNullNumber(a, 0) - _Utility._toNonNullNumber(b, 0));
            // This is the zero-based form of q × (n + 1). For example, [10,20,30,40] at q 0.5
            // gives index 1.5, and the result is 20 + 10 × 0.5 = 25.
            double index = q * (ser.Count + 1) - 1;

            if (TypeScript.Functions.isNaN(index))
            {
                return double.NaN;
            }

            double intPart = GrapeCity.DataVisualization.TypeScript.Math.floor((double?)index);

            // An index below the first element, or one with no next element, returns null.
            if(intPart >= 0 && intPart < (sortedInput.Count - 1))
            {
                valueAt = sortedInput.get(intPart);
                valueNext = sortedInput.get(intPart + 1);
                if(valueAt != null && valueNext != null) {
                    return valueAt + ((valueNext - valueAt) * (index - intPart));
                }
            }
            
            return null;
        }

        public static double Sum(List<double?> values)
        {
            // An empty list sums to 0. Null and NaN entries are skipped.
            if (values.Count == 0)
            {
                return default(double);
            }
            var filteredList = values.filter(a => !(a==null) && (!TypeScript.Functions.isNaN(a) == true));
            double? sum = 0;
            sum = filteredList.reduce<double?>((a, b) => a + b, sum);
            return (double)sum;
        }

        public static double Average(List<double?> values)
        {
            // The divisor counts only the non-null, non-NaN values, so for example [2, null, 4]
            // averages to 3.
            var list = values.filter(a => !(a == null) && (!TypeScript.Functions.isNaN(a) == true));
            if(list.Count > 0)
            {
                return Sum(list) / list.Count;
            }
            return default(double);
        }

        public static double Max(List<double?> values)
        {
            return TypeScript.Math.max(values.filter(a => !(a == null) && (!TypeScript.Functions.isNaN(a) == true)).toArray());
        }

        public static double Min(List<double?> values)
        {
            return TypeScript.Math.min(values.filter(a => !(a == null) && (!TypeScript.Functions.isNaN(a) == true)).toArray());
        }

        public static double Median(List<double?> values)
        {
            if(values!=null && values.Count > 0)
            {
                // The values are sorted in a copy. The order is descending, which does not change
                // the middle.
                var list = new List<double?>().concat(values);
                list.sort((a, b) => _Utility._toNonNullNumber(b, 0) - _Utility._toNonNullNumber(a, 0));
                var index = list.Count - 1;

                // With n values, floor and round of (n − 1)/2 pick the middle pair. For example, n
                // = 4 gives 1.5, which picks positions 1 and 2. An odd n picks one element twice.
                double? firstMid = list.get(TypeScript.Math.floor(index / 2.0));
                double? secondMid = list.get(TypeScript.Math.round(index / 2.0));
                if (firstMid != null && secondMid != null)
                {
                    double? ans = firstMid + secondMid;
                    return (double)ans / 2.0;
                }
            }
            return double.NaN;
        }

        public static double Count(List<double?> values)
        {
            // Unlike the other aggregates, this count includes null and NaN entries.
            return values.Count;
        }
    }
}
