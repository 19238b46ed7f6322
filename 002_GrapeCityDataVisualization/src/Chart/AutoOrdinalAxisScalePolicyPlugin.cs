/*
 * Picks how far apart category ticks sit on an ordinal axis so that roughly no more than
 * maxTickNumber ticks appear. The same object also serves as its own policy builder, handing
 * itself out only for ordinal scales. It answers interface queries for the builder name itself and
 * passes all other names to the base class.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 自动计算序数刻度的间距，用于自动计算间距以产生合适的刻度数
    /// </summary>
    public class AutoOrdinalAxisScalePolicyPlugin : _BaseOrdinalAxisScalePolicy, IAxisScalePolicyBuilder
    {
        private readonly double maxTickNumber;

        public AutoOrdinalAxisScalePolicyPlugin(double maxTickNumber) : base()
        {
            name = "auto-tickcount";
            type = "cartesian-axes";
            priority = 0;
            this.maxTickNumber = maxTickNumber;
        }

        /// <summary>
        /// The category count is max - min + 1 because the index range includes both ends. For
        /// example, min 0, max 249 and maxTickNumber 100 give 250 categories; 250 / 100 = 2.5,
        /// which floors to a unit of 2. A maxTickNumber of zero or less, or a count within the
        /// limit, keeps the unit at 1.
        /// </summary>
        public override double calculateMajorUnit(double min, double max)
        {
            double majorUnit = 1;
            if (maxTickNumber > 0)
            {
                var number = max - min + 1;
                if (number > maxTickNumber)
                {
                    majorUnit = GrapeCity.DataVisualization.TypeScript.Math.max(1, GrapeCity.DataVisualization.TypeScript.Math.floor((number / maxTickNumber)));
                }
            }

            return majorUnit;
        }

        /// <summary>
        /// The shared instance caps ticks at 100 and hides the base class's defaultPlugin.
        /// </summary>
        public new static readonly AutoOrdinalAxisScalePolicyPlugin defaultPlugin = new AutoOrdinalAxisScalePolicyPlugin(100);

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            // Any non-ordinal scale gets null, so other policies must handle it.
            return scaleType == ValueScaleType.Ordinal ? this : null;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name == "IAxisScalePolicyBuilder")
            {
                return this;
            }
            return base.queryInterface(name);
        }
    }
}
