/*
 * Extends a view with zoom state, a current factor and bounds, plus operations to pan by an
 * offset, zoom by a factor around a point, reset, and hit-test a point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IZoomableView : IView
    {
        double _zoomFactor { get; }
        IRectangle _zoomBounds { get; }
        void _translate(double x, double y);
        void _zoomAt(double factor, double x, double y);
        void _reset();
        bool _isHitTested(double x, double y);
    }
}
