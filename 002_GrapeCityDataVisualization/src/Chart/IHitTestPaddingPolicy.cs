/*
 * Maps an optional stroke width to the padding used in hit testing.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IHitTestPaddingPolicy
    {
        double _getHitTestPadding(double? strokeWidth);
    }
}
