/*
 * Gives linear y axes a builder and a range rule that takes in zero when the data is flat and pads
 * bounds away from zero by a 45th of the span, never letting that padding cross zero.
 */
using GrapeCity.Common;
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    public class _YLinearAxisScalePolicy : _BaseLinearAxisScalePolicy, IAxisScalePolicyBuilder
    {
        public static readonly _YLinearAxisScalePolicy _yLinearAxisScalePolicy = new _YLinearAxisScalePolicy();
        public override IDataDomain calculateMinMax(double? min, double? max)
        {
            // With no data at all both bounds start at 0.
            if (min == null)
            {
                if (max == null)
                {
                    min = 0;
                    max = 0;
                }
            }
            double dis;
            // Flat data is widened to include zero, e.g. 5 and 5 become 0 and 5; with only one
            // bound null the two differ and this is skipped.
            if (min == max)
            {
                min = Math.min(0, min);
                max = Math.max(0, max);
            }
            // A null bound counts as 0 in the span; for 90 to 180 the pad is 2.
            dis = ((max ?? 0) - (min ?? 0)) / 45;
            if (min != null)
            {
                // Only a positive minimum is lowered, so 90 becomes 88, and the clamp stops it
                // dropping below 0; a minimum at or below 0 stays put.
                if (min > 0)
                {
                    min = min - dis;
                    if (min < 0)
                    {
                        min = 0;
                    }
                }
            }
            if (max != null)
            {
                // Mirrors the minimum rule: only a negative maximum is raised, capped at 0.
                if (max < 0)
                {
                    max = max + dis;
                    if (max > 0)
                    {
                        max = 0;
                    }
                }
            }
            return new _DataDomain(min, max);
        }
        /// <summary>
        /// Claims only linear y axes, returning null otherwise.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, GrapeCity.DataVisualization.Options.ValueScaleType scaleType)
        {
            if (scaleType == GrapeCity.DataVisualization.Options.ValueScaleType.Linear)
            {
                if (owner.axisType == GrapeCity.DataVisualization.Options.AxisType.yAxis)
                {
                    return this;
                }
            }
            return null;
        }
        public override IQueryInterface queryInterface(string name)
        {
            if (name == "_yLinearAxisScalePolicy")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
