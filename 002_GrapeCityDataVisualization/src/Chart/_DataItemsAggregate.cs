/*
 * Implements chart aggregate functions as stateless singletons, each reached through a static
 * _defaultAggregate field and an _aggregate method that turns a list of items and an optional
 * binding into one value. The counting and summing aggregates fold values through
 * _AggregateUtility._reduce with a seed of 0. The spread measures are built from one another:
 * standard deviation is the square root of variance, sample variance rescales population variance,
 * and population variance combines count, sum of squares and average. Each helper call walks the
 * items again, so one variance result takes several passes.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Counts numbers that are not NaN, and Date values; booleans, strings and anything else leave
    /// the running total unchanged. For [3, NaN, "a", a Date] the result is 2.
    /// </summary>
    public class _CountNumberAggregate : IAggregate
    {
        public static readonly _CountNumberAggregate _defaultAggregate = new _CountNumberAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {

            return _AggregateUtility._reduce<double?>(items, binding,
                (a, b) =>
                {
                    if (Functions.TypeOf(b) == "number")
                    {
                        if (!Functions.isNaN(b))
                        {
                            return a.Value + 1;
                        }
                    }
                    if (Functions.TypeOf(b) == "Date")
                    {
                        return a.Value + 1;
                    }
                    return a;
                }, 0);
        }

        #endregion
    }

    /// <summary>
    /// Adds 1 for every value the reducer passes in, whatever its type and whether or not it is
    /// null, so it counts entries rather than numeric values.
    /// </summary>
    public class _CountOfAllAggregate : IAggregate
    {
        public static readonly _CountOfAllAggregate _defaultAggregate = new _CountOfAllAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return _AggregateUtility._reduce<double?>(items, binding,
                (a, b) =>
                {
                    return a.Value + 1;
                }, 0);
        }

        #endregion
    }

    /// <summary>
    /// Returns the first non-null value in list order, searching depth-first: an array item is
    /// scanned recursively through the same singleton before its next sibling is looked at. Without
    /// a binding, a plain item is read through asPrimitive. The result is null when the list is
    /// empty or yields only nulls.
    /// </summary>
    public class _FirstAggregate : IAggregate
    {
        public static readonly _FirstAggregate _defaultAggregate = new _FirstAggregate();
        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                var item = items[i];
                if (Array.isArray(item))
                {
                    var itemChild = item.asArray<object>();
                    var itemChildResult = _defaultAggregate._aggregate(itemChild, binding);
                    if (itemChildResult != null)
                    {
                        return itemChildResult;
                    }
                }
                else
                {
                    var result = binding == null ? item. asPrimitive() : binding._getValue(item);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Square root of the population variance, so it is also 0 when the number count is 0 or 1.
    /// </summary>
    public class _PopulationStandardDeviationAggregate : IAggregate
    {
        public static readonly _PopulationStandardDeviationAggregate _defaultAggregate = new _PopulationStandardDeviationAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return Math.sqrt((double)_PopulationVarianceAggregate._defaultAggregate._aggregate(items, binding));
        }

        #endregion
    }

    public class _PopulationVarianceAggregate : IAggregate
    {
        public static readonly _PopulationVarianceAggregate _defaultAggregate = new _PopulationVarianceAggregate();

        #region IAggregate

        /// <summary>
        /// Population variance as mean of squares minus squared mean. For values 1, 2, 3 the count
        /// is 3 and the sum of squares 14, so with an average of 2 the result is 14/3 − 4 ≈ 0.667.
        /// </summary>
        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var count = (double)_CountNumberAggregate._defaultAggregate._aggregate(items, binding);
            var sumSquare = default(double);
            var average = default(double);

            // A count of 0 or 1 returns 0 before the sum and average are computed, which also
            // keeps count out of any division by zero.
            if (count <= 1)
            {
                return 0;
            }
            else
            {
                sumSquare = (double)_SumSquareAggregate._defaultAggregate._aggregate(items, binding);
                average = (double)_AverageAggregate._defaultAggregate._aggregate(items, binding);

                return sumSquare / count - average * average;
            }
        }

        #endregion
    }

    /// <summary>
    /// Difference of the max and min aggregates. If either is not a number, a null side counts as 0
    /// before subtracting; if both are numbers they are subtracted directly; if either equals the
    /// empty string the method returns 2.
    /// </summary>
    public class _RangeAggregate : IAggregate
    {
        public static readonly _RangeAggregate _defaultAggregate = new _RangeAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var max = _CompareAggregate._maxAggregate._aggregate(items, binding);
            var min = _CompareAggregate._minAggregate._aggregate(items, binding);
            if (max != "" && min != "")
            {
                if (Functions.TypeOf(max) != "number")
                {
                    return (max == null ? 0 : (double)max) - (min == null ? 0 : (double)min);
                }

                if (Functions.TypeOf(min) != "number")
                {
                    return (max == null ? 0 : (double)max) - (min == null ? 0 : (double)min);
                }
                return (double)max - (double)min;
            }

            return 2;
        }

        #endregion
    }

    /// <summary>
    /// Square root of the sample variance; values 1, 2, 3 give 1.
    /// </summary>
    public class _StandardDeviationAggregate : IAggregate
    {
        public static readonly _StandardDeviationAggregate _defaultAggregate = new _StandardDeviationAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return Math.sqrt((double)_VarianceAggregate._defaultAggregate._aggregate(items, binding));
        }

        #endregion
    }

    /// <summary>
    /// Adds numbers that are not NaN and counts true as 1; false, NaN, strings and Dates leave the
    /// total as it is. For [2, true, false, NaN] the sum is 3.
    /// </summary>
    public class _SumAggregate : IAggregate
    {
        public static readonly _SumAggregate _defaultAggregate = new _SumAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return _AggregateUtility._reduce<double?>(items, binding,
                (a, b) =>
                {
                    if (Functions.TypeOf(b) == "number")
                    {
                        if (!Functions.isNaN((double)b))
                        {
                            return (double)a + (double)b;
                        }
                    }
                    if (Functions.TypeOf(b) == "boolean")
                    {
                        if (b.asBoolean())
                        {
                            return a.Value + 1;
                        }
                    }
                    return a;
                }, 0);
        }

        #endregion
    }

    /// <summary>
    /// Uses the same filtering as the sum but adds each number squared, while true adds 1. For [2,
    /// 3, true] the result is 14.
    /// </summary>
    public class _SumSquareAggregate : IAggregate
    {
        public static readonly _SumSquareAggregate _defaultAggregate = new _SumSquareAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            return _AggregateUtility._reduce<double?>(items, binding,
                (a, b) =>
                {
                    if (Functions.TypeOf(b) == "number")
                    {
                        if (!Functions.isNaN((double)b))
                        {
                            return a.Value + (double)b * (double)b;
                        }
                    }
                    if (Functions.TypeOf(b) == "boolean")
                    {
                        if (b.asBoolean())
                        {
                            return a.Value + 1;
                        }
                    }
                    return a;
                }, 0);
        }

        #endregion
    }

    /// <summary>
    /// Sample variance: the population variance scaled by count/(count − 1). Values 1, 2, 3 give
    /// 0.667 × 3/2 = 1. A count of 0 or 1 returns 0, so the denominator never reaches zero.
    /// </summary>
    public class _VarianceAggregate : IAggregate
    {
        public static readonly _VarianceAggregate _defaultAggregate = new _VarianceAggregate();

        #region IAggregate

        public DataValueType _aggregate(List<object> items, IBinding<DataValueType> binding)
        {
            var count = (double)_CountNumberAggregate._defaultAggregate._aggregate(items, binding);

            return count <= 1 ? 0 : (double)_PopulationVarianceAggregate._defaultAggregate._aggregate(items, binding) * count / (count - 1);
        }

        #endregion
    }
}
