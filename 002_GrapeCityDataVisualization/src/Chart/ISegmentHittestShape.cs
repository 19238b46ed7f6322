/*
 * Hit-test shape with segment and point lengths, indexed point access and a numeric hit test.
 */
namespace GrapeCity.DataVisualization.Chart
{
    //（用于）检索点在线段的距离
    public interface ISegmentHittestShape
    {
        double _getSegmentLength();

        double _hittest(IPoint point);

        IPoint _getShapePoint(double index);

        double _getPointsLength();
    }
}
