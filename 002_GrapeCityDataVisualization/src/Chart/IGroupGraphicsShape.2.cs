/*
 * Declares a clippable shape that draws itself as a group, handing a group render and group
 * context to a caller-supplied callback.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public delegate void GroupGraphicsShapeDrawGroupCallback(IRender groupRender, IRenderContext groupContext);

    public interface IGroupGraphicsShape : IWithClipping
    {
        void _drawGroup(IRender render, IRenderContext context, GroupGraphicsShapeDrawGroupCallback callback);
    }
}
