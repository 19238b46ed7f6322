/*
 * Declares an object that reports its line aspect setting.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLineAspect
    {
        LineAspect _getLineAspect();
    }
}
