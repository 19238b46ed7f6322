/*
 * View that exposes its underlying styled graphics shape.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShapeView : IView
    {
        IGraphicsShape1 _getGraphicsShape();
    }
}
