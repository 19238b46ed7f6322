/*
 * Clippable group shape that draws a group through a render, context and callback.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGroupGraphicsShape : IWithClipping
    {
        void _drawGroup(IRender render, IRenderContext context, GroupGraphicsShapeDrawGroupCallback callback);
    }
}
