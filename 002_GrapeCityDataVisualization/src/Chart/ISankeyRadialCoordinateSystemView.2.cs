/*
 * Polar coordinate system that hosts a radial Sankey plot and returns that plot's view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialCoordinateSystemView : IPolarCoordinateSystemView, ICoordinateSystemView, IView, IQueryInterface, IIdentityView, IRectangleLayoutView, IModel
    {
        ISankeyRadialPlotView _getSankeyPlotView();
    }
}
