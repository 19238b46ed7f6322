/*
 * Drawable shape of a radial Sankey flow: polar start and end points and a nullable curve width in
 * radians.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialFlowGraphicsShape : IGraphicsShape1, IWithStyle
    {
        IPolarCoordinateValue _getStart();
        IPolarCoordinateValue _getEnd();

        double? _getCurveWidthInRadian();
    }
}
