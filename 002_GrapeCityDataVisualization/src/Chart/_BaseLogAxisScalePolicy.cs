/*
 * Computes the value range and tick positions for a logarithmic axis. calculateMinMax and
 * calculateValueRange build an _DataDomain from the data bounds, and adjustMinMaxByOrigin widens
 * it to cover an origin. calculateNiceMin and calculateNiceMax round the bounds outward to whole
 * powers of the log base. generateMajorTicks places ticks between those bounds, and
 * generateMinorTicks yields none here. Subclasses override the virtual members to change this
 * behaviour.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _BaseLogAxisScalePolicy : ILogAxisScalePolicy
    {
        public virtual IDataDomain calculateMinMax(double? min, double? max, double? customMin = null, double? customMax = null)
        {
            IDataDomain dataDomain = new _DataDomain(min, max);

            // A non-null custom bound replaces the data bound on that side, and each side is
            // checked on its own.
            if (customMin != null)
            {
                dataDomain._min = customMin;
            }

            if (customMax != null)
            {
                dataDomain._max = customMax;
            }

            return dataDomain;
        }

        public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin)
        {
            // A NaN origin leaves the range unchanged, otherwise the range is stretched on one
            // side to include it, e.g. min 10, max 100, origin 1 gives 1..100.
            if (!Functions.isNaN(origin))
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

        public double? calculateNiceMax(double max, double logBase)
        {
            double power;
            var space = Math.log(logBase);
            // A base of exactly 1 falls through to null, since its log is 0 and would be a
            // divisor.
            if (logBase > 1)
            {
                // Subtracting 1e-7 keeps exact powers from rounding up through float error, e.g.
                // max 150, base 10 gives ceil(2.176) = 3 and returns 1000, while max 100 gives
                // ceil(1.9999999) = 2 and returns 100.
                power = Math.ceil(Math.log(max) / space - 0.0000001);
                return Math.pow(logBase, power);
            }
            else
            {
                if (logBase < 1)
                {
                    power = Math.floor(Math.log(max) / space - 0.0000001);
                    if (max <= 1)
                    {
                        // For bases below 1 with max at most 1, the power is clamped to 0 or more.
                        power = power < 0 ? 0 : power;
                    }
                    return Math.ceil(Math.pow(logBase, power));
                }
                else
                {
                    return null;
                }
            }
        }

        public double? calculateNiceMin(double min, double logBase)
        {
            double power;
            var space = Math.log(logBase);
            if (logBase > 1)
            {
                // The small positive offset keeps a value such as 100 from flooring to 10 when its
                // log comes out just under 2, and min 150 with base 10 floors 2.176 to 2 and
                // returns 100.
                power = Math.floor(Math.log(min) / space + 0.0000001);
                return Math.pow(logBase, power);
            }
            else
            {
                if (logBase < 1)
                {
                    power = Math.abs(Math.ceil(Math.log(min) / space - 0.0000001));
                    return Math.pow(logBase, power);
                }
                else
                {
                    return null;
                }
            }
        }

        public virtual List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit)
        {
            var majorTicks = new List<double>();
            {
                var logSpace = Math.log(logBase);
                // Tick powers run from the floor of log_base(min) to the ceiling of log_base(max),
                // so the whole range is covered.
                var logBeginningPower = (int)Math.floor(Math.log(min) / logSpace);
                var logEndingPower = (int)Math.ceil(Math.log(max) / logSpace);
                var ticksBase = logBase;
                var isLinear = true;
                // A positive majorUnit becomes the tick base, and it is never allowed below
                // logBase.
                if (majorUnit > 0)
                {
                    isLinear = false;
                    ticksBase = majorUnit;
                }

                if (ticksBase < logBase)
                {
                    ticksBase = logBase;
                }

                var step = 1;
                for (var i = logBeginningPower; i <= logEndingPower; i += step)
                {
                    if (isLinear)
                    {
                        var power = Math.pow(logBase, i);
                        // When ticksBase equals logBase 10, j*10 < 9 holds only for j = 0, so each
                        // power yields one tick.
                        for (var j = 0; j * ticksBase < logBase - 1; j++)
                        {
                            var tv = power * (1 + j * ticksBase);

                            if (tv >= min && tv <= max)
                            {
                                // The j == 0 tick is inserted at the front of the list, and any
                                // other tick is appended.
                                if (j == 0)
                                {
                                    majorTicks.unshift(tv);
                                }
                                else
                                {
                                    majorTicks.push(tv);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The exponent i comes from logBase, but the tick value is ticksBase
                        // raised to it.
                        var tv = Math.pow(ticksBase, i);
                        if (tv >= min && tv <= max)
                        {
                            majorTicks.push(tv);
                        }
                    }
                }
            }

            return majorTicks;
        }

        public virtual List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit)
        {
            var minorTicks = new List<double>();
            return minorTicks;
        }

        public IDataDomain calculateValueRange(double min, double max)
        {
            var range = new _DataDomain(min, max);
            return range;
        }

        public virtual IQueryInterface queryInterface(string name)
        {
            // Only the "IBaseLogAxisScalePolicy" name resolves to this instance. Any other name
            // returns null.
            if (name == "IBaseLogAxisScalePolicy")
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
