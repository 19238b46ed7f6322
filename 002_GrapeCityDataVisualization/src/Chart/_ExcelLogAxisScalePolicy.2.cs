/*
 * Supplies the logarithmic axis scale rules: it widens the data domain so that it always includes
 * 1, and it builds major and minor ticks by repeated multiplication. It also serves as the builder
 * for its own policy, returning the shared instance only for logarithmic scales. Major ticks start
 * at the given min and step by the log base, or by the user's major unit when that is at least the
 * base. Minor ticks fill each step with whole multiples of that step's start value.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _ExcelLogAxisScalePolicy : _BaseLogAxisScalePolicy, IAxisScalePolicyBuilder
    {
        /// <summary>
        /// Shared instance that buildAxisScalePolicy hands out, so every logarithmic axis uses the
        /// same stateless object.
        /// </summary>
        public static readonly _ExcelLogAxisScalePolicy _excelLogAxisScalePolicy = new _ExcelLogAxisScalePolicy();

        public override IDataDomain calculateMinMax(double? min, double? max)
        {
            // With no data the domain starts as 1..1, and the equal-bounds step below keeps it
            // there.
            if (min == null && max == null)
            {
                min = 1d;
                max = 1d;
            }
            // A single value is stretched toward 1: min = max = 5 gives 1..5, and min = max = 0.2
            // gives 0.2..1.
            if (min == max)
            {
                min = Math.min(new double?[] { 1, min });
                max = Math.max(new double?[] { 1, max });
            }
            // Only one bound is moved per call: 2..8 becomes 1..8, and 0.01..0.5 becomes 0.01..1.
            if (min != null && min > 1)
            {
                min = 1;
            }
            else if (max == null || max < 1)
            {
                max = 1;
            }
            return new _DataDomain(min, max);
        }

        public override List<double> generateMajorTicks(double min, double max, double logBase, double majorUnit)
        {
            var ticks = new List<double>();
            var realBase = logBase; //This value is required to calculate the major ticks.

            //if majorUnit is set by the user, use the majorUnit as the log base.
            if (!Functions.isNaN(majorUnit) && majorUnit > 0)
            {
                // A major unit of 1, or one below the base, is ignored, because it would give a
                // step that does not grow.
                if (majorUnit >= logBase && majorUnit != 1)
                {
                    realBase = majorUnit;
                }
            }

            // For base 10 with min 1 and max 1000 this yields 1, 10, 100, 1000; a real base of
            // exactly 1 leaves the list empty.
            if (realBase > 1)
            {
                for (var d = min; d <= max; d *= realBase)
                {
                    ticks.push(d);
                }
            }
            else if (realBase < 1)
            {
                for (var d = min; d <= max; d /= realBase)
                {
                    ticks.push(d);
                }
                // Dividing by a base below 1 still grows the value, so the list is reversed to put
                // the ticks in descending order.
                ticks.reverse();
            }

            return ticks;
        }

        public override List<double> generateMinorTicks(double min, double max, double logBase, double minorUnit)
        {
            var ticks = new List<double>();
            var realBase = logBase; //calculate the first minor unit.

            //if minorUnit is set by the user, use the minorUnit as the first minor unit.
            if (!Functions.isNaN(minorUnit) && minorUnit > 0 && minorUnit != 1 && minorUnit >= logBase)
            {
                realBase = minorUnit;
            }

            // Minor ticks are produced only for bases above 1; any other base returns an empty
            // list.
            if (logBase > 1)
            {
                var tickBase = Math.pow(logBase, 2);

                // A large minor unit is divided down by the base until it is at most base squared,
                // for example 1000 with base 10 becomes 100.
                while (realBase > tickBase)
                {
                    realBase = realBase / logBase;
                }

                // With min 1, max 100, base 10 and no minor unit, first is 1, and the loops emit 1
                // through 9, then 10 through 90, then 100.
                var first = min / logBase * realBase;
                for (var i = first; i <= max; i *= realBase)
                {
                    for (var j = 1; j < logBase; j++)
                    {
                        var tick = j * i;
                        // Multiples that fall outside min..max are dropped.
                        if (tick <= max && tick >= min)
                        {
                            ticks.push(j * i);
                        }
                    }
                }
            }

            return ticks;
        }

        /// <summary>
        /// Returns this policy only for logarithmic scales and null for any other scale type, so
        /// another builder can handle those.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Logarithmic)
            {
                return this;
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "ExcelLogAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
