/*
 * View that lays itself out into a given rectangle with a renderer and context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleLayoutView :
        IView, IQueryInterface
    {
        void _layout(IRender render, IRectangle rectangle, IRenderContext context);
    }
}
