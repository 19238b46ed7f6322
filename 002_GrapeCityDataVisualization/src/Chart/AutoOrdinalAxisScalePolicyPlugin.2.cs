/*
 * Supplies an ordinal axis scale policy, registered as plugin "auto" of type "scale", that picks a
 * major tick unit from the data span and a configured tick limit. buildAxisScalePolicy hands out
 * the instance itself only for ordinal scales, and queryInterface answers plugin lookups directly
 * while passing other names to the base policy.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class AutoOrdinalAxisScalePolicyPlugin : _BaseOrdinalAxisScalePolicy, IAxisScalePolicyBuilder, IQueryInterface, IPlugin
    {
        #region pugin
        private readonly double _maxTickNumber;

        /// <summary>
        /// Shared instance with a tick limit of 6.
        /// </summary>
        public static readonly AutoOrdinalAxisScalePolicyPlugin defaultPlugin = new AutoOrdinalAxisScalePolicyPlugin(6);

        public AutoOrdinalAxisScalePolicyPlugin(double maxTickNumber)
        {
            name = "auto";
            type = "scale";
            priority = 0;
            _maxTickNumber = maxTickNumber;
        }

        /// <summary>
        /// The span counts both ends, so min 0 and max 19 give 20 categories. With a limit of 6
        /// that is floor(20/6) = 3. A span of 6 or fewer gives 1. A non-positive limit also gives
        /// 1, which keeps the division from running.
        /// </summary>
        public override double calculateMajorUnit(double min, double max)
        {
            var dataRange = max - min + 1;

            if (_maxTickNumber <= 0)
            {
                return 1;
            }

            if (dataRange <= _maxTickNumber)
            {
                return 1;
            }

            return Math.max(1, Math.floor(dataRange / _maxTickNumber));
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }
        #endregion

        /// <summary>
        /// Returning null for non-ordinal scales lets other builders supply the policy.
        /// </summary>
        public IAxisScalePolicy buildAxisScalePolicy(IAxisModel owner, ValueScaleType scaleType)
        {
            if (scaleType != ValueScaleType.ordinal)
            {
                return null;
            }

            return this;
        }

        public override IQueryInterface queryInterface(string name)
        {
            if (name != "pluginName" && name != "IPlugin")
            {
                return base.queryInterface(name);
            }

            return this;
        }
    }
}
