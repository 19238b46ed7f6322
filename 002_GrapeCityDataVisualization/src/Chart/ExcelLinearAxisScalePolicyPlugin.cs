/*
 * Supplies an Excel-style linear axis scale: the builder hands out this same object only for
 * linear scales, and as the policy it pads the data range, then lays ticks evenly from the
 * minimum. calculateMinMax passes its padded domain to the base class's _calculateCustomMinMax,
 * together with the raw and custom bounds.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class ExcelLinearAxisScalePolicyPlugin : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly ExcelLinearAxisScalePolicyPlugin defaultPlugin = new ExcelLinearAxisScalePolicyPlugin();
        public ExcelLinearAxisScalePolicyPlugin()
        {
            this.name = "Excel";
            this.type = "";
            this.priority = 0;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Linear)
            {
                return this;
            }

            return null;
        }

        public override IDataDomain calculateMinMax(double? min, double? max, double? customMin = null, double? customMax = null, bool useActualMin = false, bool useActualMax = false)
        {
            var actualMin = _Utility._toNonNullNumber(min, 0);

            var actualMax = _Utility._toNonNullNumber(max, 0);

            // The span drives all padding. For all-nonnegative data the top rises by five spans,
            // and the bottom drops to 0 when five spans exceed the maximum or else drops by two
            // spans. For example, 10..12 (span 2) becomes 6..22, and 2..10 (span 8) becomes 0..50.
            var unit = actualMax - actualMin;

            if (actualMax >= 0 && actualMin >= 0)
            {
                if (unit * 5 > actualMax)
                {
                    actualMin = 0;
                }
                else
                {
                    actualMin -= (unit * 2);
                }
                actualMax += (unit * 5);
            }
            else if (actualMax <= 0 && actualMin <= 0)
            {
                if (unit * 5 > -actualMin)
                {
                    actualMax = 0;
                }
                else
                {
                    actualMax += (unit * 2);
                }
                actualMin -= unit * 5;
            }
            else
            {
                actualMax += (unit * 5);
                actualMin -= (unit * 5);
            }


            return _calculateCustomMinMax(new _DataDomain(actualMin, actualMax), min, max, customMin, customMax, useActualMin, useActualMax);
        }

        public override List<double> calculateTicks(double? min, double? max, double unit, double precision)
        {
            var ticks = new List<double>();
            // A missing, NaN or zero-width range yields an empty list.
            if (min != null && max != null && !Functions.isNaN(min) && !Functions.isNaN(max) && min != max)
            {
                var tick = (double)min;
                // precision lets the last tick sit slightly past max after rounding; min 0, max 10
                // and unit 2.5 give 0, 2.5, 5, 7.5, 10. The nextTick check ends the loop when unit
                // is too small to change tick, including a unit of 0.
                while (tick - max <= precision)
                {
                    ticks.push(tick);
                    var nextTick = tick + unit;
                    if (nextTick == tick) break;
                    tick = nextTick;
                }
            }
            return ticks;
        }


        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisScalePolicyBuilder" || name == "IPlugin")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
