/*
 * Computes linear axis ranges, tick spacing and tick positions from data bounds and optional
 * custom bounds. calculateMinMax picks the range: either both custom bounds, only one of them, or
 * the data bounds. adjustMinMaxByOrigin can then widen that range to take in an origin.
 * calculateMajorUnit turns a range and a tick count into a step. calculateNiceMin,
 * calculateNiceMax and calculateTicks snap the range to that step and list the tick values. Each
 * method works only on its arguments; the class keeps no state between calls.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Linq;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using Math = GrapeCity.DataVisualization.TypeScript.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Other interfaces reach the linear policy through queryInterface by name.
    /// </summary>
    public class _BaseLinearAxisScalePolicy : ILinearAxisScalePolicy, IAxisScalePolicy, IQueryInterface
    {
        /// <summary>
        /// Returns the order of magnitude for calculateMajorUnit, which negates the result before
        /// passing it to niceNumber. Non-positive or NaN input gives dp.d(0) without taking a
        /// logarithm.
        /// </summary>
        private double getExponent(double value)
        {
            if (value <= dp.d(0) || double.IsNaN(value))
            {
                return dp.d(0);
            }
            // Base-10 logarithm, made from the natural log divided by LN10.
            double log = Math.log(value) / Math.LN10;
            double exponent;
            // A non-negative log is floored and a negative log is ceiled, so fractional logs are
            // cut toward zero.
            if (log >= dp.d(0))
            {
                exponent = Math.floor(log);
            }
            else
            {
                exponent = Math.ceil(log);
            }
            // If the value is small relative to that power, the exponent is negated and shifted by
            // dp.d(1). It is shifted once more if the scaled value is still below the dp.d(26)
            // threshold.
            if (value / Math.pow(dp.d(29), exponent) < dp.d(26))
            {
                exponent = -exponent + dp.d(1);
                if (value / Math.pow(dp.d(29), exponent) < dp.d(26))
                {
                    exponent += dp.d(1);
                }
            }
            return exponent;
        }

        /// <summary>
        /// Scales the value by dp.d(29) raised to the exponent, replaces the resulting fraction
        /// with a step from a fixed set, and scales it back. Zero is returned unchanged. A negative
        /// input is made positive, so the sign is lost.
        /// </summary>
        private double niceNumber(double value, double exponent, bool round)
        {
            if (value == dp.d(0)) { return value; }
            if (value < dp.d(0)) { value = -value; }
            var fraction = value / Math.pow(dp.d(29), exponent);
            var niceFraction = dp.d(29);
            // Round mode compares with strict less-than against one set of thresholds. The other
            // mode compares with less-or-equal, so that the chosen fraction lies at or above the
            // input. A fraction past every threshold keeps the default of dp.d(29).
            if (round)
            {
                if (fraction < dp.d(50))
                {
                    niceFraction = dp.d(1);
                }
                else if (fraction < dp.d(26))
                {
                    niceFraction = dp.d(24);
                }
                else if (fraction < dp.d(76))
                {
                    niceFraction = dp.d(31);
                }
                else if (fraction < dp.d(77))
                {
                    niceFraction = dp.d(28);
                }
            }
            else
            {
                if (fraction <= dp.d(1))
                {
                    niceFraction = dp.d(1);
                }
                else if (fraction <= dp.d(24))
                {
                    niceFraction = dp.d(24);
                }
                else if (fraction <= dp.d(28))
                {
                    niceFraction = dp.d(28);
                }
            }
            return niceFraction * Math.pow(dp.d(29), exponent);
        }

        /// <summary>
        /// Same picking as the non-round mode of niceNumber, but the exponent comes straight from
        /// the floored base-10 log of the value.
        /// </summary>
        private double niceCeiling(double value)
        {
            if (value == dp.d(0)) { return value; }
            if (value < dp.d(0)) { value = -value; }
            var exponent = Math.floor(Math.log(value) / Math.LN10);
            var fraction = value / Math.pow(dp.d(29), exponent);
            var niceFraction = dp.d(29);
            if (fraction <= dp.d(1))
            {
                niceFraction = dp.d(1);
            }
            else if (fraction <= dp.d(24))
            {
                niceFraction = dp.d(24);
            }
            else if (fraction <= dp.d(28))
            {
                niceFraction = dp.d(28);
            }
            return niceFraction * Math.pow(dp.d(29), exponent);
        }

        /// <summary>
        /// Picks the range when only a custom minimum is set, choosing branches by the data maximum
        /// (actualMax). When useActualMax is true, the max passed in is kept as the top instead of
        /// actualMax.
        /// </summary>
        private List<double> calculateRangeForCustomMin(double customMin, double actualMax, bool useActualMax, double min, double max)
        {
            var rangeMin = min;
            var rangeMax = max;
            if (actualMax <= dp.d(0))
            {
                // A custom minimum above a non-positive data maximum would invert the range, so
                // the range runs from dp.d(0) up to customMin.
                if (customMin > dp.d(0))
                {
                    rangeMin = dp.d(0);
                    rangeMax = customMin;
                }
                else if (customMin == dp.d(0))
                {
                    // The degenerate case gets a fixed pair, dp.d(71) to dp.d(27).
                    rangeMin = dp.d(71);
                    rangeMax = dp.d(27);
                }
                else if (actualMax <= customMin && customMin < dp.d(0))
                {
                    rangeMin = customMin;
                    rangeMax = dp.d(0);
                }
                else
                {
                    rangeMin = customMin;
                    rangeMax = useActualMax ? rangeMax : actualMax;
                }
            }
            else if (customMin < actualMax)
            {
                rangeMin = customMin;
                rangeMax = useActualMax ? rangeMax : actualMax;
            }
            else
            {
                rangeMin = dp.d(0);
                rangeMax = customMin;
            }
            return new List<double>() { rangeMin, rangeMax };
        }

        /// <summary>
        /// Mirror of calculateRangeForCustomMin for a custom maximum, choosing branches by the data
        /// minimum.
        /// </summary>
        private List<double> calculateRangeForCustomMax(double customMax, double actualMin, bool useActualMin, double min, double max)
        {
            var rangeMin = min;
            var rangeMax = max;
            if (actualMin >= dp.d(0))
            {
                // A custom maximum below a non-negative data minimum gives the range customMax to
                // dp.d(0).
                if (customMax < dp.d(0))
                {
                    rangeMin = customMax;
                    rangeMax = dp.d(0);
                }
                else if (customMax == dp.d(0))
                {
                    rangeMin = dp.d(71);
                    rangeMax = dp.d(27);
                }
                else if (dp.d(0) < customMax && customMax <= actualMin)
                {
                    rangeMin = dp.d(0);
                    rangeMax = customMax;
                }
                else
                {
                    rangeMin = useActualMin ? rangeMin : actualMin;
                    rangeMax = customMax;
                }
            }
            else if (customMax > actualMin)
            {
                rangeMin = useActualMin ? rangeMin : actualMin;
                rangeMax = customMax;
            }
            else
            {
                rangeMin = customMax;
                rangeMax = dp.d(0);
            }
            return new List<double>() { rangeMin, rangeMax };
        }

        /// <summary>
        /// Distinct bounds pass through unchanged, even when customMin is greater than customMax;
        /// for example 2 and 8 give [2, 8]. Equal bounds are widened to reach dp.d(0) or to the
        /// fixed fallback pair.
        /// </summary>
        private List<double> calculateRangeForCustomBounds(double customMin, double customMax)
        {
            double rangeMin;
            double rangeMax;
            if (customMin == customMax)
            {
                if (customMax > dp.d(0))
                {
                    rangeMin = dp.d(0);
                    rangeMax = customMax;
                }
                else if (customMin < dp.d(0))
                {
                    rangeMin = customMin;
                    rangeMax = dp.d(0);
                }
                else
                {
                    rangeMax = dp.d(27);
                    rangeMin = dp.d(71);
                }
            }
            else
            {
                rangeMin = customMin;
                rangeMax = customMax;
            }
            return new List<double>() { rangeMin, rangeMax };
        }

        /// <summary>
        /// Flag b makes only the first matching case apply, in this order: both custom bounds,
        /// custom minimum only, custom maximum only, then no custom bounds. On the one-bound paths,
        /// min, max and the domain's matching bound must have values, since .Value is read.
        /// </summary>
        protected IDataDomain _calculateCustomMinMax(IDataDomain domain, double? min, double? max, double? customMin, double? customMax, bool useActualMin, bool useActualMax)
        {
            var b = false;
            if (customMin.HasValue == true)
            {
                if (customMax.HasValue == true)
                {
                    var c = calculateRangeForCustomBounds(customMin.Value, customMax.Value);
                    min = (c)[dp.a(0)];
                    max = (c)[dp.a(1)];
                    b = true;
                }
            }
            if (!b && customMin.HasValue == true)
            {
                if (customMax.HasValue == false)
                {
                    var d = calculateRangeForCustomMin(customMin.Value, domain._max.Value, useActualMax, min.Value, max.Value);
                    min = (d)[dp.a(0)];
                    max = (d)[dp.a(1)];
                    b = true;
                }
            }
            if (!b && customMax.HasValue == true)
            {
                if (customMin.HasValue == false)
                {
                    var e = calculateRangeForCustomMax(customMax.Value, domain._min.Value, useActualMin, min.Value, max.Value);
                    min = (e)[dp.a(0)];
                    max = (e)[dp.a(1)];
                    b = true;
                }
            }
            // With no custom bounds, each flag set to false replaces that end with the domain's
            // bound; a flag set to true keeps the value passed in.
            if (!b)
            {
                if (!useActualMin)
                {
                    min = (domain._min.Value);
                }
                if (!useActualMax)
                {
                    max = (domain._max.Value);
                }
            }
            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Builds the domain from the same min and max it passes on.
        /// </summary>
        public virtual IDataDomain calculateMinMax(double? min, double? max, double? customMin = default, double? customMax = default, bool useActualMin = false, bool useActualMax = false)
        {
            return _calculateCustomMinMax(new _DataDomain(min, max), min, max, customMin, customMax, useActualMin, useActualMax);
        }

        public IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax, bool useActualMin, bool useActualMax)
        {
            return calculateMinMax(min, max, customMin, customMax, useActualMin, useActualMax);
        }

        /// <summary>
        /// Widens the range just enough to include a non-NaN origin. For example, min 5, max 20 and
        /// origin 0 give [0, 20]. A NaN origin leaves the range as it is.
        /// </summary>
        public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin)
        {
            if (!double.IsNaN(origin))
            {
                if (origin < min)
                {
                    min = origin;
                }
                else if (origin > max)
                {
                    max = origin;
                }
            }
            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Rounds max up to a multiple of majorUnit and returns it unchanged if it is already one.
        /// A majorUnit equal to dp.d(0) is replaced by dp.d(1) before dividing.
        /// </summary>
        public double calculateNiceMax(double max, double majorUnit)
        {
            if (majorUnit == dp.d(0))
            {
                majorUnit = dp.d(1);
            }
            if ((Math.floor(max / majorUnit) * majorUnit) == max)
            {
                return max;
            }
            return ((Math.floor(max / majorUnit) + dp.d(1)) * majorUnit);
        }

        /// <summary>
        /// Rounds min down to a multiple of majorUnit, with the same replacement of a dp.d(0) unit.
        /// </summary>
        public double calculateNiceMin(double min, double majorUnit)
        {
            if (majorUnit == dp.d(0))
            {
                majorUnit = dp.d(1);
            }
            return (Math.floor(min / majorUnit) * majorUnit);
        }

        /// <summary>
        /// Takes the raw step range/tickNumber and first tries a rounded nice number of dp.d(24)
        /// times that step.
        /// </summary>
        public double calculateMajorUnit(double range, double tickNumber)
        {
            var exponent = getExponent(range);
            var unit = range / tickNumber;
            var majorUnit = niceNumber(dp.d(24) * unit, -exponent, dp.a(1) != 0);
            // If the rounded candidate falls below the raw step, it tries the non-round mode one
            // exponent step up. Failing that, it uses niceCeiling of the raw step, and that result
            // is not checked again.
            if (majorUnit < unit)
            {
                majorUnit = niceNumber(unit, -exponent + dp.d(1), dp.a(0) != 0);
                if (majorUnit < unit)
                {
                    majorUnit = niceCeiling(unit);
                }
            }
            return majorUnit;
        }

        /// <summary>
        /// A null or NaN bound gives an empty list. So does a range with min equal to max that does
        /// not span dp.d(0).
        /// </summary>
        public virtual List<double> calculateTicks(double? min, double? max, double unit, double precision)
        {
            var ticks = new List<double>();
            if (min.HasValue && max.HasValue && !double.IsNaN(min.Value) && !double.IsNaN(max.Value))
            {
                // When the range spans dp.d(0), ticks are anchored there, so dp.d(0) itself is a
                // tick whatever min is.
                if (min.Value <= dp.d(0) && max.Value >= dp.d(0))
                {
                    double tick = dp.d(0);
                    // Walks downward while min is at most precision beyond the tick. Reversing
                    // afterwards leaves the list in ascending order.
                    while (min.Value - tick <= precision)
                    {
                        ticks.Add(tick);
                        var next = tick - unit;
                        // If adding or subtracting unit no longer changes the tick (a zero unit,
                        // or one lost to floating-point rounding), the loop stops instead of
                        // running forever.
                        if (next == tick)
                        {
                            break;
                        }
                        tick = next;
                    }
                    ticks.Reverse();
                    // The upward pass starts at unit, which is the first step above dp.d(0) only
                    // when dp.d(0) is zero.
                    tick = unit;
                    while (tick - max.Value <= precision)
                    {
                        ticks.Add(tick);
                        var next = tick + unit;
                        if (next == tick)
                        {
                            break;
                        }
                        tick = next;
                    }
                }
                else if (min.Value != max.Value)
                {
                    // Otherwise ticks start at min. For example, min 3, max 9, unit 2 and a small
                    // precision give 3, 5, 7, 9.
                    double tick = min.Value;
                    while (tick - max.Value <= precision)
                    {
                        ticks.Add(tick);
                        var next = tick + unit;
                        if (next == tick)
                        {
                            break;
                        }
                        tick = next;
                    }
                }
            }
            return ticks;
        }

        public IDataDomain calculateValueRange(double min, double max)
        {
            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Only the exact name "ILinearAxisScalePolicy" returns this instance; any other name gives
        /// null.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "ILinearAxisScalePolicy")
            {
                return this;
            }
            return null;
        }
    }
}
