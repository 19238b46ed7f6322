/*
 * Provides the scale rules for ordinal axes, where values are category positions and the base unit
 * is 1. Each public tick or label generator first adjusts its unit with a private helper, which
 * enlarges the unit when it would give too many steps, and then walks from min toward max using
 * that step. Domain helpers build a _DataDomain from the raw bounds, custom overrides or an
 * origin. The derived _OrdinalAxisScalePolicy adds a shared instance and acts as its own builder
 * for the Ordinal scale type.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.TypeScript;
    using GrapeCity.DataVisualization.Options;

    public class _BaseOrdinalAxisScalePolicy : IOrdinalAxisScalePolicy
    {
        /// <summary>
        /// get the major unit by base unit, min and max.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="baseUnit"></param>
        /// <returns></returns>
        private double getMajorUnit(double min, double max, double baseUnit)
        {
            // When more than 10 steps would fit, the unit becomes a tenth of the range rounded up:
            // range 55 with unit 1 gives 6, while a non-positive unit is returned unchanged.
            var range = max - min;

            if (baseUnit > 0 && range / baseUnit > 10)
            {
                return Math.ceil(range / 10);
            }
            return baseUnit;
        }

        /// <summary>
        /// return the minor unit for given data range and units.
        /// The given minor unit is kept unless it yields too many ticks;
        /// otherwise the minor unit is derived from the major unit.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="majorUnit"></param>
        /// <param name="minUnit"></param>
        /// <returns></returns>
        private double getMinorUnit(double min, double max, double majorUnit, double minUnit)
        {
            var range = max - min;

            if (majorUnit > 0)
            {
                // A minor unit is kept when it is not positive or gives at most 92 steps;
                // otherwise a coarser one is derived.
                if (!(minUnit > 0) || !(range / minUnit > 92))
                {
                    return minUnit;
                }
                // For range 200, minor unit 1 and major unit 1 this returns ceil(20) * 10 = 200;
                // with major unit 50 it falls through to 500.
                if (range / majorUnit > 10)
                {
                    return Math.ceil(range / 10) * 10;
                }
            }
            return majorUnit * 10;
        }

        private List<double> createMajorTicksArrayWithStep(double from, double to, double step)
        {
            var arr = new List<double>();

            //we need to force round on double float like 1.00001 to be 1
            var accuw = 1 / step;

            // The step is not adjusted here, so callers must pass the unit that the helper has
            // already adjusted.
            for (var j = from; j <= to; j += step)
            {
                arr.push(Functions.parseFloat(NumberExtension.toFixed(j, accuw)));
            }

            return arr;
        }

        private List<double> createMinorTicksArrayWithStep(double from, double to, double step)
        {
            var arr = new List<double>();

            // Minor ticks are pushed without rounding, so any accumulated floating-point drift
            // stays in the values.
            for (var j = from; j <= to; j += step)
            {
                arr.push(j);
            }

            return arr;
        }

        private List<double> createLabelsArrayWithStep(double min, double max, double step)
        {
            // A label step below 1 is raised to 1, so that no label falls between categories.
            if (step < 1)
            {
                step = 1;
            }
            var arr = new List<double>();

            //we need to force round on double float like 1.00001 to be 1
            var accuw = 1 / step;

            // Labels run from the rounded min to the floored max: min 0.4, max 5.7 and step 2 give
            // 0, 2 and 4.
            for (var j = Math.round(min); j <= Math.floor(max); j += step)
            {
                arr.push(Functions.parseFloat(NumberExtension.toFixed(j, accuw)));
            }

            return arr;
        }

        public IDataDomain calculateMinMax(double? min, double? max)
        {
            return new _DataDomain(min, max);
        }

        public IDataDomain calculateCustomMinMax(double? min, double? max, double? customMin, double? customMax)
        {
            var inputDomain = calculateMinMax(min, max);
            // Each custom bound replaces only its own side, and a null custom bound leaves the
            // data bound as it is.
            if (customMin != null)
            {
                inputDomain._min = customMin;
            }
            if (customMax != null)
            {
                inputDomain._max = customMax;
            }
            return inputDomain;
        }

        public IDataDomain adjustMinMaxByOrigin(double min, double max, double origin)
        {
            // A NaN origin leaves the bounds as they are; otherwise the domain grows to include
            // the origin, so 3..10 with origin 0 becomes 0..10.
            if (!Functions.isNaN(origin))
            {
                if (origin < min)
                {
                    min = origin;
                }
                else
                {
                    if (origin > max)
                    {
                        max = origin;
                    }
                }
            }
            return new _DataDomain(min, max);
        }

        /// <summary>
        /// Ordinal axes always step one category at a time unless a subclass overrides this.
        /// </summary>
        public virtual double calculateMajorUnit(double min, double max)
        {
            return 1;
        }

        public List<double> generateMajorTicks(double min, double max, double majorUnit)
        {
            return createMajorTicksArrayWithStep(min, max, getMajorUnit(min, max, majorUnit));
        }

        public List<double> generateMinorTicks(double min, double max, double majorUnit, double minorUnit)
        {
            return createMinorTicksArrayWithStep(min, max, getMinorUnit(min, max, majorUnit, minorUnit));
        }

        public List<double> generateLabels(double min, double max, double labelUnit)
        {
            // Labels are thinned with the same more-than-10-steps rule that is used for major
            // ticks.
            return this.createLabelsArrayWithStep(min, max, getMajorUnit(min, max, labelUnit));
        }

        public IDataDomain calculateValueRange(double min, double max)
        {
            return new _DataDomain(min, max);
        }

        public virtual IQueryInterface queryInterface(string name)
        {
            if (name == "OrdinalAxisScalePolicy")
            {
                return this;
            }
            return null;
        }
    }

    public class _OrdinalAxisScalePolicy : _BaseOrdinalAxisScalePolicy, IAxisScalePolicyBuilder
    {
        /// <summary>
        /// Shared instance that buildAxisScalePolicy hands out to every ordinal axis.
        /// </summary>
        public static readonly _OrdinalAxisScalePolicy _ordinalAxisScalePolicy = new _OrdinalAxisScalePolicy();

        /// <summary>
        /// Returns this policy for Ordinal scales and null for any other scale type.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Ordinal)
            {
                return this;
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "OrdinalAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
