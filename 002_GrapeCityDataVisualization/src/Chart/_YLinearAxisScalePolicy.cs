/*
 * Linear scale policy for Y axes that pads the data range toward zero before applying custom
 * bounds. calculateMinMax keeps the incoming min and max so _calculateCustomMinMax can see the
 * unpadded values alongside the padded domain. The shared instance is returned by the builder only
 * for linear scales on a Y axis.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _YLinearAxisScalePolicy : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _YLinearAxisScalePolicy _yLinearAxisScalePolicy = new _YLinearAxisScalePolicy();

        public override IDataDomain calculateMinMax(double? min, double? max, double? customMin = null, double? customMax = null, bool useActualMin = false, bool useActualMax = false)
        {
            var originalMin = min;
            var originalMax = max;

            // With no data the range is 0..0.
            if (min == null && max == null)
            {
                min = 0;
                max = 0;
            }

            // Equal bounds are spread to include 0, e.g. 5,5 becomes 0..5 and -3,-3 becomes -3..0.
            if (min == max)
            {
                min = Math.min(0, min);
                max = Math.max(0, max);
            }

            // The padding is one fiftieth of the span, and it is applied only on the side nearer
            // zero.
            var space = (_Utility._toNonNullNumber(max, 0) - _Utility._toNonNullNumber(min, 0)) / 50;
            // An all-positive range has its min lowered but not below 0, e.g. 10..60 has space 1
            // and becomes 9..60. An all-negative range has its max raised but not above 0.
            if (min != null && min > 0)
            {
                min -= space;
                if (min < 0)
                {
                    min = 0;
                }
            }
            else if (max != null && max < 0)
            {
                max += space;
                if (max > 0)
                {
                    max = 0;
                }
            }

            IDataDomain dataDomain = new _DataDomain(min, max);

            return _calculateCustomMinMax(dataDomain, originalMin, originalMax, customMin, customMax, useActualMin, useActualMax);
        }

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType == ValueScaleType.Linear && owner.axisType == AxisType.Y)
            {
                return this;
            }
            return null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IYLinearAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
