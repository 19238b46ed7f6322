/*
 * Builds the curve segment style for a point view.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ICurveSegmentStylePolicy
    {
        IStyle _buildCurveSegmentStyle(IPointView pointView);
    }
}
