/*
 * Radial parallel axis label whose location, center and degree are get/set pairs, laid out through
 * _layout with a renderer and render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialParallelAxisLabelView :
        IParallelAxisLabelView, 
        IView, IQueryInterface, ILabelView
    {
        IPoint _getLocation();
        void _setLocation(IPoint value);

        IPoint _getCenter();
        void _setCenter(IPoint value);

        double _getDegree();
        void _setDegree(double value);

        void _layout(IRender render, IRenderContext context);
    }
}
