/*
 * Declares a view hit test that takes a point, the current z level and a prediction over hit test
 * results.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IViewWithHitTest : IView
    {
        IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction);
    }
}
