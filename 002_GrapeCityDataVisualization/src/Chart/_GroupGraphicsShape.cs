/*
 * Wraps drawing in an optional clipping group: when a clipping region is set, the callback runs
 * inside a render group clipped to it; otherwise it runs directly on the render.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _GroupGraphicsShape : IGroupGraphicsShape, IWithClipping
    {
        private readonly IRegion _clipping;

        public _GroupGraphicsShape(IRegion clipping)
        {
            _clipping = clipping;
        }

        public IRegion _getClippingRegion()
        {
            return _clipping;
        }

        public void _drawGroup(IRender render, IRenderContext context, GroupGraphicsShapeDrawGroupCallback callback)
        {
            if (_clipping != null)
            {
                // The callback gets the renderer r supplied by drawGroup, not the outer render,
                // with the context unchanged.
                render.drawGroup(null, _clipping, null, r => callback(r, context));
            }
            else
            {
                callback(render, context);
            }
        }
    }
}
