/*
 * Builds the policy that styles trendline expression text.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITrendlineExpressionTextStylePolicyBuilder : IQueryInterface
    {
        ITrendlineExpressionTextStylePolicy _buildTrendlineExpressionTextStylePolicy();
    }
}
