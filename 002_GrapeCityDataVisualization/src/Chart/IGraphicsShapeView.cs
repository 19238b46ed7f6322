
/*
 * View exposing the IGraphicsShape1 it holds.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IGraphicsShapeView : IView, IQueryInterface
    {
        IGraphicsShape1 _getGraphicsShape();
    }
}
