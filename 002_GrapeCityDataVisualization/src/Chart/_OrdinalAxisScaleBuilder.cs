/*
 * Turns an axis option into an ordinal axis scale. build gathers the configured bounds through the
 * private helpers and narrows the generic policy to the ordinal one. It passes these, the major
 * tick builder and the tick-change callback to a new _OrdinalAxisScale. No instance state is kept,
 * so the static default instance can be shared.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OrdinalAxisScaleBuilder : IAxisScaleBuilder
    {
        public static readonly _OrdinalAxisScaleBuilder defaultOrdinalAxisScaleBuilder = new _OrdinalAxisScaleBuilder();

        public IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null)
        {
            double? configMin = GetMinFromAxisOption(option);
            double? configMax = GetMaxFromAxisOption(option);
            // A null or non-ordinal policy becomes null here instead of raising an error.
            IOrdinalAxisScalePolicy ordinalAxisScalePolicy = axisScalePolicy as IOrdinalAxisScalePolicy;

            return new _OrdinalAxisScale(configMin, configMax, ordinalAxisScalePolicy, majorTickValueModelBuilder, dataTicksChangeCallBack);
        }

        #region private

        private double? GetMinFromAxisOption(IAxisOption option)
        {
            double? _configMin = null;
            if (option.min != null)
            {
                // The bound is used only when its type is Auto; with any other type, or no bound
                // set, null is returned.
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
