/*
 * A view that lays itself out into a given rectangle using a render and a render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleLayoutView : IView
    {
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
