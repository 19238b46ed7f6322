/*
 * Segment-based hit-test shape that scores a point with a double and maps a double index to a
 * shape point.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ISegmentHittestShape
    {
        double _getSegmentLength();
        double _hittest(IPoint point);
        IPoint _getShapePoint(double index);
        double _getPointsLength();
    }
}
