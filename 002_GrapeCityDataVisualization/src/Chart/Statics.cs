/*
 * Static helpers that compute summary statistics over lists of nullable doubles. Most helpers
 * first drop null and NaN entries, while the percentile and median methods sort with nulls ranked
 * as 0. Each method is independent, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using ts = GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class Statics
    {
        // Algorithm from https://en.wikipedia.org/wiki/Percentile, method 'INC'
        public static double? PercentileINC(List<double?> array, double percentile)
        {
            double index;
            double weigt;
            double? val1;
            double? val2;

            // A percentile outside 0 to 1 yields NaN rather than null.
            if (percentile < 0 || percentile > 1)
                return double.NaN;

            percentile *= 100;
            ts.ArrayExtension.sort(array, (double? a, double? b) => (double)(a ?? 0) - (double)(b ?? 0));
            // For example, 5 values and percentile 0.3 give index 1.2. That blends element 1 with
            // element 2 at a weight of 0.2.
            index = percentile / 100 * (array.Count - 1);

            if (ts.Math.floor(index) != index)
            {
                weigt = index - ts.Math.floor(index);
                val1 = ts.ArrayExtension.get(array, ts.Math.floor(index));
                val2 = ts.ArrayExtension.get(array, ts.Math.floor(index) + 1);

                // A null neighbour makes the interpolated result null.
                if (val1 is null || val2 is null)
                {
                    return null;
                }
                else
                {
                    return val1 + weigt * (val2 - val1);
                }
            }
            else
            {
                return ts.ArrayExtension.get(array, index);
            };
        }
        // Algorithm from https://en.wikipedia.org/wiki/Percentile, method 'EXC'
        public static double? PercentileEXC(List<double?> ser, double q)
        {
            double t;
            double? yi;
            double? yi1;
            double? d;
            List<double?> sortedSeries = ts.ArrayExtension.sort(ser, (double? a, double? b) => (double)(a ?? 0) - (double)(b ?? 0));
            // For example, 4 values and q 0.5 give i = 1.5. The result is then sortedSeries[1]
            // plus half the gap to sortedSeries[2].
            double i = (q * (ser.Count + 1)) - 1;

            if (ts.Functions.isNaN(i))
            {
                return double.NaN;
            }
            else
            {
                t = ts.Math.floor(i);

                // Interpolation needs both element t and element t+1. If q is too small or too
                // large for the list size, the result is null.
                if (t >= 0 && t < sortedSeries.Count - 1)
                {
                    yi = ts.ArrayExtension.get(sortedSeries, t);
                    yi1 = ts.ArrayExtension.get(sortedSeries, t + 1);

                    if (yi is null || yi1 is null)
                    {
                        return null;
                    }
                    else
                    {
                        d = yi1 - yi;
                        return yi.Value + (i - t) * d.Value;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public static double Sum(List<double?> values)
        {
            double? result = 0;

            // An empty list short-circuits to 0. Otherwise the reduce is seeded with 0, so a list
            // holding only nulls or NaN also sums to 0.
            if (values.Count == 0)
            {
                return 0;
            }

            return ts.ArrayExtension.reduce<double?>(ts.ArrayExtension.filter(values, (double? a) => a is object && !ts.Functions.isNaN(a)), (double? a, double? b) => a + b, result).Value;
        }

        public static double Average(List<double?> values)
        {
            List<double?> temp = ts.ArrayExtension.filter(values, (double? a) => a is object && !ts.Functions.isNaN(a));

            // The divisor counts only the values that survived the filter, and the method returns
            // 0 when none survive.
            return temp.Count > 0 ? Sum(temp) / temp.Count : 0;
        }

        public static double Max(List<double?> values)
        {
            return ts.Math.max(ts.ArrayExtension.toArray(ts.ArrayExtension.filter(values, (double? a) => a is object && !ts.Functions.isNaN(a))));
        }

        public static double Min(List<double?> values)
        {
            return ts.Math.min(ts.ArrayExtension.toArray(ts.ArrayExtension.filter(values, (double? a) => a is object && !ts.Functions.isNaN(a))));
        }

        public static double Median(List<double?> values)
        {
            if (values is object && values.Count > 0)
            {
                List<double?> arr = ts.ArrayExtension.concat(new List<double?>(), values);
                // The list is sorted in descending order, with nulls ranked as 0. The middle
                // positions are taken from this order.
                ts.ArrayExtension.sort(arr, (double? a, double? b) => (double)(b ?? 0) - (double)(a ?? 0));

                double len = arr.Count - 1;

                // With an odd count, both indices hit the same middle element. For example, 5
                // values give len 4, so both lval and rval are element 2.
                double? lval = ts.ArrayExtension.get(arr, ts.Math.floor(len / 2.0)), rval = ts.ArrayExtension.get(arr, ts.Math.round(len / 2.0));

                // Nulls are not filtered here, so a null at a middle position makes the median
                // NaN.
                return lval is object && rval is object ? (double)(lval + rval) / 2 : double.NaN;
            }
            else
            {
                return double.NaN;
            }
        }

        public static double Count(List<double?> values)
        {
            // Unlike the other helpers, this count includes null and NaN entries.
            return values.Count;
        }
    }
}
