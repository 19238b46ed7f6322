/*
 * Produces the color for the point view passed to it.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPointColorBuilder
    {
        IColor _buildColor(IPointView pointView);
    }
}
