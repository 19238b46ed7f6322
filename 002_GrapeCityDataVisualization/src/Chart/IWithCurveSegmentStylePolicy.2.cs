/*
 * Declares access to a curve segment style policy, and the policy, which builds a segment style
 * from one point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithCurveSegmentStylePolicy
    {
        ICurveSegmentStylePolicy _getCurveSegmentStylePolicy();
    }

    public interface ICurveSegmentStylePolicy
    {
        IStyle _buildCurveSegmentStyle(IPointView pointView);
    }
}
