/*
 * Lays out a hierarchy from its root point view into a rectangle over a start angle and sweep,
 * with an inner radius and an optional offset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPlotViewLayout
    {
        void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView,
            double startAngle, double sweep, double innerRadius, double? offset);
    }
}
