/*
 * Gives the hit-test padding for a stroke width, which may be null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHitTestPaddingPolicy
    {
        double _getHitTestPadding(double? strokeWidth);
    }
}
