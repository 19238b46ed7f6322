/*
 * Tests whether the point view at index, among length points, matches.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointPointPathExpression
    {
        bool _isMatched(IPointView pointView, int index, int length);
    }
}
