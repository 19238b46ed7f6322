/*
 * Exposes a get-only axis type as the argument for a common scale.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAxesCommonScaleArgumentsOption : IOption
    {
        AxisType type { get; }
    }
}
