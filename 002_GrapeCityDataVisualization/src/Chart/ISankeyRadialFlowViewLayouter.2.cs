/*
 * Computes a radial flow's polar start, polar end and curve width in radians. These are the
 * quantities ISankeyRadialFlowGraphicsShape reports, but here the width is a plain double.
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
