/*
 * Lays out a sunburst from a root point view into a rectangle, using start angle, sweep, inner
 * radius and a nullable offset.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISunburstPlotViewLayout
    {
        void _layout(IRender render, IRectangle rectangle, IRenderContext context, IHierarchicalPointView rootPointView, double startAngle, double sweep, double innerRadius, double? offset);
    }
}
