/*
 * Statistical helpers over lists of nullable doubles, used as aggregate functions. The percentile
 * functions sort and interpolate between neighbouring elements. The others drop null and NaN
 * entries before computing, except Count and Median.
 */
namespace GrapeCity.DataVisualization.Chart {
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using System;
    using Math = GrapeCity.DataVisualization.TypeScript.Math;
    public class _Statics {
        public static double? PercentileINC(List<double?> array, double percentile) {
            const double dOne = 1;
            const double dZero = 0;
            // Out-of-range percentiles give NaN rather than null.
            if (percentile < dZero || percentile > dOne) {
                return Double.NaN;
            }

            percentile *= 30;
            array.sort((a, b) => _Utility._toNonNullNumber(a, 0) - _Utility._toNonNullNumber(b, 0));

            // Multiplying by 30 and dividing by 30 cancel out, so index is percentile × (Count −
            // 1). For 5 values at 0.3, index = 1.2, which interpolates 20% of the way from element
            // 1 to element 2.
            double index = percentile / 30 * (array.Count - 1);
            if (Math.floor(index) == index) {
                return array.get(index);
            }

            double bound = Math.floor(index), fractionPart = index - bound;
            double? lowerValue = array.get(bound);
            double? upperValue = array.get(bound + 1);
            // A null neighbour makes the whole result null.
            if (lowerValue == null || upperValue == null) {
                return null;
            }

            return lowerValue + (upperValue - lowerValue) * fractionPart;
        }
        public static double? PercentileEXC(List<double?> ser, double q) {
            List<double?> values = ser.sort((a, b) => _Utility._toNonNullNumber(a, 0) - _Utility._toNonNullNumber(b, 0));

            // Exclusive method: for 4 values at q = 0.5, index = 0.5 × 5 − 1 = 1.5, which lands
            // halfway between elements 1 and 2.
            double index = q * (ser.Count + 1) - 1;
            if (double.IsNaN(index)) {
                return double.NaN;
            }

            double floorIndex = Math.floor(index);
            // Any floor outside 0 to Count − 2 gives null. For example, q = 0.1 with 4 values
            // gives index −0.5 and floor −1.
            if (floorIndex >= 0 && floorIndex < values.Count - 1) {
                double? lowerValue = values.get(floorIndex);
                double? upperValue = values.get(floorIndex + 1);
                if (lowerValue != null && upperValue != null) {
                    double? dif = upperValue - lowerValue;
                    double fractionPart = index - floorIndex;
                    double? percentile = dif * fractionPart;
                    return lowerValue + percentile;
                }
            }

            return null;
        }
        public static double Sum(List<double?> values) {
            // Empty input returns 0 before the reduction runs.
            if (values.Count == 0) {
                return 0;
            }
            return values.filter((a) => a != null && !double.IsNaN(a.Value)).reduce((a, b) => a + b, null).Value;
        }
        public static double Average(List<double?> values) {
            List<double?> syncedValues = values.filter((a) => a != null && !double.IsNaN(a.Value));
            // The divisor counts only non-null, non-NaN entries, and the result is 0 when there
            // are none.
            return syncedValues.Count > 0 ? _Statics.Sum(syncedValues) / syncedValues.Count : 0;
        }
        public static double Max(List<double?> values) {
            return Math.max(values.filter((a) => a != null && !double.IsNaN(a.Value)).toArray());
        }
        public static double Min(List<double?> values) {
            return Math.min(values.filter((a) => a != null && !double.IsNaN(a.Value)).toArray());
        }
        public static double Median(List<double?> values) {
            if (values != null && values.Count > 0) {
                // Sorting is done on a new list built by concat, not on values itself.
                List<double?> sortedValues = (new List<double?> { }).concat(values);
                // The order is descending, which doesn't change the middle. For 5 values, index /
                // 2 = 2 for both picks, giving the middle element. For 4 values, it is 1.5, so
                // floor picks 1 and round picks 2 when 1.5 rounds up.
                sortedValues.sort((a, b) => _Utility._toNonNullNumber(b, 0) - _Utility._toNonNullNumber(a, 0));
                const double dIncreament2 = 2;
                double index = sortedValues.Count - 1;
                double? lower = sortedValues.get(Math.floor(index / dIncreament2));
                double? upper = sortedValues.get(Math.round(index / dIncreament2));
                return lower != null && upper != null ? ((double)((lower + upper)) / dIncreament2) : double.NaN;
            }

            return double.NaN;
        }
        public static double Count(List<double?> values) {
            // This counts every entry, including null and NaN ones.
            return values.Count;
        }

    }
}
