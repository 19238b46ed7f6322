/*
 * Layer that renders itself and returns a hit test result for a point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ILayer
    {
        void render(IRender render);
        IHitTestResult hitTest(IPoint point);
    }
}
