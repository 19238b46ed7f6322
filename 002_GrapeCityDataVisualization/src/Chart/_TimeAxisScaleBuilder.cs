/*
 * Turns an axis option into a time axis scale. build collects the configured bounds and narrows
 * the generic policy to the time-specific one. It then creates a _TimeAxisScale from them and the
 * major tick builder. Unlike the log and ordinal builders, it accepts bounds typed as Number as
 * well as Auto.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TimeAxisScaleBuilder : IAxisScaleBuilder
    {
        public static readonly _TimeAxisScaleBuilder defaultTimeAxisScaleBuilder = new _TimeAxisScaleBuilder();

        public IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null)
        {
            double? configMin = GetMinFromAxisOption(option);
            double? configMax = GetMaxFromAxisOption(option);
            // as gives null when the policy is absent or of another kind.
            ITimeAxisScalePolicy timeAxisScalePolicy = axisScalePolicy as ITimeAxisScalePolicy;

            return new _TimeAxisScale(configMin, configMax, timeAxisScalePolicy, majorTickValueModelBuilder);
        }
        #region private

        private double? GetMinFromAxisOption(IAxisOption option)
        {
            double? _configMin = null;
            if (option.min != null)
            {
                // For example, a minimum typed Number with value 5 yields 5, while any type other
                // than Auto or Number yields null.
                if (option.min.type == ValueOptionType.Auto || option.min.type == ValueOptionType.Number)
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
                if (option.max.type == ValueOptionType.Auto || option.max.type == ValueOptionType.Number)
                {
                    _configMax = option.max.value;
                }
            }
            return _configMax;
        }
        #endregion
    }
}
