/*
 * Declares a drawable shape with style, clipping and transform, plus point containment and
 * bounding box queries.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShape
    {
        IStyle _getStyle();
        IClippingRegion _getClipping();
        IMatrix _getTransform();

        bool _contains(IPoint point);
        IRectangle _getBoundingBox();

        void _draw(IRender render);
    }
}
