/*
 * Declares a builder that makes an IAxisScale from an axis option and a major tick model builder,
 * with optional scale policy and tick-change callback.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAxisScaleBuilder
    {
        /// <summary>
        /// The policy and callback default to null, so callers may omit them.
        /// </summary>
        IAxisScale build(IAxisOption option, ITickValueModelBuilder majorTickValueModelBuilder, IAxisScalePolicy axisScalePolicy = null, AxisScaleChangeCallback dataTicksChangeCallBack = null);
    }
}
