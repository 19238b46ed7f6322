/*
 * Turns an axis option into a logarithmic axis scale. build reads the configured minimum and
 * maximum through the two private helpers and takes the log base from the option. It then narrows
 * the generic scale policy to the log-specific one and hands all of these, with the major tick
 * builder, to a new _LogAxisScale. The class has no instance fields, so the static default
 * instance can be shared by every caller.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _LogAxisScaleBuilder : IAxisScaleBuilder
    {
        public static readonly _LogAxisScaleBuilder defaultLogAxisScaleBuilder = new _LogAxisScaleBuilder();

        public IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null)
        {
            double? _logBase = null;

            ILogAxisScalePolicy _logScalePolicy = null;

            double? configMin = GetMinFromAxisOption(option);
            double? configMax = GetMaxFromAxisOption(option);
            _logBase = option.logBase;

            if (_logBase != null)
            {
                _logBase = option.logBase;
            }

            // The as cast yields null rather than throwing when no policy is given or the policy
            // is not a log policy.
            _logScalePolicy = axisScalePolicy as ILogAxisScalePolicy;

            // A missing log base falls back to 10, while a configured base of 2 is passed through
            // as 2.
            return new _LogAxisScale(_logBase ?? 10, configMin, configMax, _logScalePolicy, majorTickValueModelBuilder);
        }

        #region private

        private double? GetMinFromAxisOption(IAxisOption option)
        {
            double? _configMin = null;
            if (option.min != null)
            {
                // Only an Auto-typed bound supplies a value; any other type, or no bound at all,
                // leaves the result null.
                if (option.min.type == ValueOptionType.Auto)
                {
                    _configMin = option.min.value;
                }
            }
            return _configMin;
        }

        private double? GetMaxFromAxisOption(IAxisOption option)
        {
            double? _configMax = null;
            if (option.max != null)
            {
                if (option.max.type == ValueOptionType.Auto)
                {
                    _configMax = option.max.value;
                }
            }
            return _configMax;
        }

        #endregion
    }
}
