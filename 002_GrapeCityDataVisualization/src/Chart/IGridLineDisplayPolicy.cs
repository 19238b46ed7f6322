/*
 * Decides whether grid lines show for an axis position and context.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineDisplayPolicy
    {
        bool _shouldDisplay(AxisPosition axisPosition, IRenderContext context);
    }
}
