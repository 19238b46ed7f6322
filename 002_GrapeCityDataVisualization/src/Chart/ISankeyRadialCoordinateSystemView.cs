/*
 * Polar coordinate system view for a radial sankey chart that returns its radial sankey plot view.
 */
using GrapeCity.DataVisualization.Geometric;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialCoordinateSystemView : IPolarCoordinateSystemView
    {
        IRadialSankeyPlotView _getSankeyPlotView();
    }
}
