/*
 * Lays out a coordinate system view in a rectangle and returns its layout result.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICoordinateSystemViewLayoutPolicy
    {
        ICoordinateSystemLayoutResult _layoutCoordinateSystem(IRender render, IRectangle rectangle, IRenderContext context, ICoordinateSystemView coordinateSystemView);
    }
}
