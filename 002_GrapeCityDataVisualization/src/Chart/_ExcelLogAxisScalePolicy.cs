/*
 * Gives the log axis a range and tick layout that always include the value 1, and supplies minor
 * ticks that the base class does not. calculateMinMax anchors the range at 1 before custom bounds
 * override it. generateMajorTicks steps from min by repeated multiplication, and
 * generateMinorTicks fills each step with integer multiples. The shared static instance is handed
 * out by buildAxisScalePolicy for any log-scale request.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _ExcelLogAxisScalePolicy : _BaseLogAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _ExcelLogAxisScalePolicy _excelLogAxisScalePolicy = new _ExcelLogAxisScalePolicy();

        public override IDataDomain calculateMinMax(double? min, double? max, double? customMin = null, double? customMax = null)
        {
            // With no data the range starts as 1..1.
            if (min == null && max == null)
            {
                min = 1;
                max = 1;
            }

            IDataDomain range;
            // Equal bounds are spread to include 1, e.g. 5,5 becomes 1..5.
            if (min == max)
            {
                min = Math.min(1, min);
                max = Math.max(1, max);
            }

            // A range lying above 1 is extended down to 1, and one lying below 1, or missing max,
            // is extended up to 1, e.g. 0.2..0.5 becomes 0.2..1.
            if (min != null && min > 1)
            {
                min = 1;
            }
            else if (max == null || max < 1)
            {
                max = 1;
            }

            range = new _DataDomain(min, max);

            if (customMin != null)
            {
                range._min = customMin;
            }

            if (customMax != null)
            {
                range._max = customMax;
            }

            return range;
        }

        public override List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit)
        {
            var majorTicks = new List<double>();

            var ticksBase = logBase;
            // majorUnit is used only when it is a number, positive, not 1 and at least logBase,
            // and otherwise logBase is the step.
            if (!Functions.isNaN(majorUnit) && majorUnit > 0 && majorUnit >= logBase && majorUnit != 1)
            {
                ticksBase = majorUnit;
            }

            if (ticksBase > 1)
            {
                // Ticks are min times successive powers of the step, e.g. min 1, max 1000, step 10
                // gives 1, 10, 100, 1000.
                for (var e = min; e <= max; e *= ticksBase)
                {
                    majorTicks.push(e);
                }
            }
            else
            {
                if (ticksBase < 1)
                {
                    // For a step below 1, dividing grows the value, and the list is then reversed
                    // so it runs from largest to smallest.
                    for (var f = min; f <= max; f /= ticksBase)
                    {
                        majorTicks.push(f);
                    }
                    majorTicks.reverse();
                }
            }

            return majorTicks;
        }

        public override List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit)
        {
            var minorTicks = new List<double>();
            var minorBase = logBase;
            if (!Functions.isNaN(minorUnit) && minorUnit > 0 && minorUnit != 1 && minorUnit >= logBase)
            {
                minorBase = minorUnit;
            }

            if (logBase > 1)
            {
                var largerTicks = Math.pow(logBase, 2);
                // Large minor units are divided down to at most logBase squared, e.g. base 10 and
                // unit 5000 become 50. Because the unit starts at logBase or more, it stays above
                // 1.
                while (minorBase > largerTicks)
                {
                    minorBase /= logBase;
                }

                // Trace with min 1, max 100, base 10, no minor unit: minorTick starts at 1 and
                // gives 1..9, then 10 gives 10..90, then 100 gives only 100, and 1000 ends the
                // loop.
                var minorTick = (min / logBase) * minorBase;

                while (minorTick <= max)
                {
                    var step = 1;
                    for (var p = step; p < logBase; p += step)
                    {
                        var tv = p * minorTick;
                        if (tv >= min && tv <= max)
                        {
                            minorTicks.push(p * minorTick);
                        }
                    }
                    minorTick *= minorBase;
                }
            }

            return minorTicks;
        }

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Log)
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IExcelLogAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
