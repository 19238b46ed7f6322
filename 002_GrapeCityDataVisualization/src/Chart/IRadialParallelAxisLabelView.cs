/*
 * Label view for a radial parallel axis, with a settable location, center and degree, laid out
 * with a render and a render context.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IRadialParallelAxisLabelView : IParallelAxisLabelView, IView, IQueryInterface, ILabelView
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
