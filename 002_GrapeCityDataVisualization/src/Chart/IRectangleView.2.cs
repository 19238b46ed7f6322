/*
 * View whose rectangle is read and replaced through get/set methods.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleView :
        IView, IQueryInterface
    {
        IRectangle _getRectangle();
        void _setRectangle(IRectangle rectangle);
    }
}
