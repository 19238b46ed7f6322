/*
 * View that exposes a rectangle to clip against.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //仅仅为了提高性能，替代Clip(Region)
    public interface IViewWithClippingRectangle : IView
    {
        IRectangle _getClippingRectangle();
    }
}
