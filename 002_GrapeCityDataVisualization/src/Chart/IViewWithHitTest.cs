/*
 * View that hit tests a point at a z level, using a prediction over hit results, and returns a hit
 * result.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //hittest,以前的hittest都是返回datapoint，重新hittest的结果是views
    public interface IViewWithHitTest : IView
    {
        IHitTestResult _hitTest(IPoint point, int currentZLevel, IPrediction<IHitTestResult> prediction);
    }
}
