/*
 * Renders a given view with a render and a render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewRender : IQueryInterface
    {
        void _render(IView view, IRender render, IRenderContext context);
    }
}
