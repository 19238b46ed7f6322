/*
 * Declares the hosting control a chart uses. It accepts requests to refresh data, refresh or
 * invalidate, gives its surface render and model, and hit-tests a point with a prediction.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public interface IControl
	{
		void _requestRefreshData();
		void _requestRefresh();
		void _requestInvalidate();
		ISurfaceRender _getSurfaceRender();
		
		IHitTestResult hitTest(IPoint point, IPrediction<IHitTestResult> prediction);
		
		IDvModel model { get; }
		bool _animationOnResize { get; }
	}
}
