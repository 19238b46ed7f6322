/*
 * Builds a _MarginOption from up to four optional side values, copying only the sides that are
 * passed.
 */
namespace GrapeCity.DataVisualization.Chart
{

    using GrapeCity.DataVisualization.Options;
    public class _MarginUtility
    {

        public static _MarginOption _buildMargin(double? left = null, double? top = null, double? right = null, double? bottom = null)
        {
            // Sides left null keep the default that _MarginOption gives them, so _buildMargin(top:
            // 5) sets only top.
            var r = new _MarginOption();
            if (left.HasValue)
            {
                r.left = left.Value;
            }
            if (top.HasValue)
            {
                r.top = top.Value;
            }
            if (right.HasValue)
            {
                r.right = right.Value;
            }
            if (bottom.HasValue)
            {
                r.bottom = bottom.Value;
            }
            return r;
        }
    }
}
