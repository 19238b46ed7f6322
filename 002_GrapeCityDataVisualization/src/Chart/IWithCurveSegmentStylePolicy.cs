/*
 * Exposes the style policy used for curve segments.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IWithCurveSegmentStylePolicy
    {
        ICurveSegmentStylePolicy _getCurveSegmentStylePolicy();
    }
}
