/*
 * Control contract: request data refresh, refresh or invalidate, get the surface render, hit test,
 * and expose the model.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IControl
    {
        void _requestRefreshData();
        void _requestRefresh();
        void _requestInvalidate();
        
        ISurfaceRender _getSurfaceRender();
        /// <summary>
        /// Two hit test entry points share one signature, a point plus a prediction to filter
        /// results.
        /// </summary>
        IHitTestResult hitTest(IPoint point, IPrediction<IHitTestResult> prediction);
        IHitTestResult _internalHitTest(IPoint point, IPrediction<IHitTestResult> prediction);

        IDvModel model { get; }

        bool _animationOnResize { get; }
    }
}
