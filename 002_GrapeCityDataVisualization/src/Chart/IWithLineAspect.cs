/*
 * Exposes the line aspect of an object.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithLineAspect
    {
        LineAspect _getLineAspect();
    }
}
