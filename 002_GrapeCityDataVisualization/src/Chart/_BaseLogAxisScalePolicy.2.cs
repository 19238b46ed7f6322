/*
 * Supplies the default range and tick rules for a logarithmic axis. Raw data bounds pass through
 * calculateMinMax, may then be replaced by user bounds in calculateCustomMinMax or widened to take
 * in an origin, and are rounded outward to whole powers of the base by calculateNiceMin and
 * calculateNiceMax. generateMajorTicks walks the integer exponents between the bounds and keeps
 * the powers that fall inside them, while minor ticks come back empty here. The class has no
 * fields, so its methods depend only on their arguments.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _BaseLogAxisScalePolicy : ILogAxisScalePolicy
    {
        /// <summary>
        /// Virtual so a subclass can pad or reshape the data bounds; here they pass through
        /// unchanged.
        /// </summary>
        public virtual IDataDomain calculateMinMax(double? min, double? max)
        {
            return new _DataDomain(min, max);
        }
        public IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax)
        {
            // Custom bounds are applied after calculateMinMax, so an override's padding never
            // moves a user-set limit, and a null custom value keeps the computed one.
            var domain = calculateMinMax(min, max);
            if (customMin != null)
            {
                domain._min = customMin;
            }

            if (customMax != null)
            {
                domain._max = customMax;
            }

            return domain;
        }
        public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin)
        {
            // A NaN origin leaves the range as is; otherwise the range grows just enough to
            // include it, e.g. origin 0 with bounds 5 and 50 gives 0 and 50.
            if (Functions.isNaN(origin) == false)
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
            double end;
            double logInterval = Math.log(logBase);
            if (logBase > 1)
            {
                // Rounds the exponent up, and the tiny subtraction keeps an exact power such as
                // 1000, whose base-10 log can land a hair above 3, from being pushed to 10000;
                // with base 10, max 250 gives exponent 3 and returns 1000.
                end = Math.ceil(Math.log(max) / logInterval - 0.0000000001);
                return Math.pow(logBase, end);
            }

            if (logBase < 1)
            {
                end = Math.floor(Math.log(max) / logInterval - 0.0000000001);
                if (max <= 1)
                {
                    end = end < 0 ? 0 : end;
                }
                return Math.ceil(Math.pow(logBase, end));
            }

            // A base of exactly 1 matches neither branch and yields null.
            return null;
        }
        public double? calculateNiceMin(double min, double logBase)
        {
            double begin;
            double logInterval = Math.log(logBase);
            if (logBase > 1)
            {
                // Rounds the exponent down, the small addition guarding against a log that lands
                // just under an integer; with base 10, min 250 gives exponent 2 and returns 100.
                begin = Math.floor(Math.log(min) / logInterval + 0.0000000001);
                return Math.pow(logBase, begin);
            }

            if (logBase < 1)
            {
                begin = Math.abs(Math.ceil(Math.log(min) / logInterval - 0.0000000001));
                return Math.pow(logBase, begin);
            }

            return null;
        }
        public virtual List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit)
        {
            var ticks = new List<double>();
            var logInterval = Math.log(logBase);
            // Exponent bounds are taken in logBase; with base 10, min 5 and max 2000 they are 0
            // and 4.
            var begin = (int)(Math.floor(Math.log(min) / logInterval));
            var end = (int)(Math.ceil(Math.log(max) / logInterval));
            var gapMultiplier = logBase;
            var runSingleLoop = true;
            // A positive majorUnit switches to powers of that unit instead of the base, and the
            // unit is raised to at least logBase.
            if (majorUnit > 0)
            {
                runSingleLoop = false;
                gapMultiplier = majorUnit;
            }
            if (gapMultiplier < logBase)
            {
                gapMultiplier = logBase;
            }
            for (int i = begin; i <= end; i += 1)
            {
                double tick;
                if (runSingleLoop)
                {
                    tick = Math.pow(logBase, i);
                    // Here gapMultiplier equals logBase, so the body runs only for j = 0 and only
                    // when logBase exceeds 1, leaving just the power itself.
                    for (var j = 0; j * gapMultiplier < logBase - 1; j += 1)
                    {
                        var tickWithMinor = tick * (1 + j * gapMultiplier);
                        if (!(tickWithMinor >= min && tickWithMinor <= max))
                            continue;
                        // Each kept power is inserted at the front, so the example above yields
                        // 1000, 100, 10 in that order.
                        if (j == 0)
                            ticks.unshift(tickWithMinor);
                        else
                            ticks.push(tickWithMinor);
                    }
                }
                else
                {
                    // Exponents still come from logBase, so base 10 with unit 100 over 1 to 1e6
                    // gives 1, 100, 10000 and 1e6.
                    tick = Math.pow(gapMultiplier, i);
                    if (tick > max || tick < min)
                        continue;
                    ticks.push(tick);
                }
            }
            return ticks;
        }
        public virtual List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit)
        {
            return new List<double>();
        }
        public IDataDomain calculateValueRange(double min, double max)
        {
            return new _DataDomain(min, max);
        }
        /// <summary>
        /// Answers only its own name; subclasses check their own name first and fall back here.
        /// </summary>
        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "_baseLogAxisScalePolicy")
            {
                return this;
            }
            return null;
        }
    }
}
