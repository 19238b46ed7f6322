/*
 * Drawable shape with a contains test, reporting its style, clipping region, transform and
 * bounding box.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShape : IWithContains
    {
        IStyle _getStyle();
        IClippingRegion _getClipping();
        IMatrix _getTransform();
        IRectangle _getBoundingBox();
        void _draw(IRender render);
    }
}
