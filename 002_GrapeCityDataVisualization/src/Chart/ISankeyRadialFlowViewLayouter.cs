
/*
 * Computes a radial flow view's polar start and end values and its curve width in radians, the
 * same three quantities that ISankeyRadialFlowGraphicsShape exposes.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialFlowViewLayouter
    {
        IPolarCoordinateValue _getStartCoordinateValue(ISankeyRadialFlowView flowView);

        IPolarCoordinateValue _getEndCoordinateValue(ISankeyRadialFlowView flowView);

        double _getCurveWidthInRadian(ISankeyRadialFlowView flowView);
    }
}
