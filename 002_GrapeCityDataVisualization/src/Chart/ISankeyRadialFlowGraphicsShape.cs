
/*
 * Styled, clippable flow shape defined by polar start and end values and an optional curve width
 * in radians.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISankeyRadialFlowGraphicsShape : IGraphicsShape1, IWithStyle, IWithClipping
    {
        IPolarCoordinateValue _getStart();

        IPolarCoordinateValue _getEnd();

        double? _getCurveWidthInRadian();
    }
}
