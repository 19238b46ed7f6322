/*
 * View that holds a rectangle which can be read and replaced.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleView : IView, IQueryInterface
    {
        IRectangle _getRectangle();

        void _setRectangle(IRectangle rectangle);
    }
}
