/*
 * Decides, per axis position and render context, whether grid lines should be displayed.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGridLineDisplayPolicy
    {
        bool _shouldDisplay(AxisPosition axisPosition, IRenderContext context);
    }
}
