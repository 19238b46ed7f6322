/*
 * Declares a queryable builder that creates a tree map header policy from a single plugin option,
 * and the policy itself, which exposes only whether headers are visible, so callers build it once
 * and then query it.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITreeMapHeaderPolicyBuilder : IQueryInterface
    {
        /// <summary>
        /// 根据config对象获取对应的TreeMapHeaderPolicy对象
        /// </summary>
        /// <param name="pluginOption">pluginOption为null则没有打开</param>
        /// <returns>ITreeMapHeaderPolicy 对象</returns>
        ITreeMapHeaderPolicy _buildTreeMapHeaderPolicy(IConfigPluginOption pluginOption);
    }

    public interface ITreeMapHeaderPolicy
    {
        /// <summary>
        /// 层次是否可见
        /// </summary>
        bool _getHeaderVisible();
    }
}
