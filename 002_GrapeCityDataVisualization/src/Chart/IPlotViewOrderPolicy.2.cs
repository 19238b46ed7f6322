/*
 * Declares a queryable builder that creates a plot view ordering policy for one coordinate system
 * view, and the policy itself, whose single apply method performs the ordering.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPlotViewOrderPolicyBuilder : IQueryInterface
    {
        /// <summary>
        /// 构建绘图视图排序策略
        /// </summary>
        IPlotViewOrderPolicy _buildPlotViewOrderPolicy(ICoordinateSystemView coordinateSystemView);
    }

    public interface IPlotViewOrderPolicy
    {
        /// <summary>
        /// 执行绘图视图排序策略
        /// </summary>
        void _apply();
    }
}
