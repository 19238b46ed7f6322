/*
 * Shared helpers for HLOC charts: they hand out one lazily created plot plugin and tell whether a
 * plot definition is an HLOC plot by comparing its option type with the plugin name.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// HLOC 图表工具类
    /// </summary>
    public class _HlocPlotUtility
    {
        private static IPlugin instance;

        /// <summary>
        /// 构建 HLOC 绘图插件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static IPlugin _buildPlotPlugin()
        {
            // The method is Synchronized, so concurrent first calls lock and cannot create two
            // plugins; later calls return the cached one.
            if (instance == null)
            {
                instance = new _HlocPlotPlugin();
            }
            return instance;
        }

        /// <summary>
        /// 是否是 HLOC 图表
        /// </summary>
        /// <param name="plotDefinition"></param>
        /// <returns></returns>
		public static bool _isHlocPlotDefinition(IPlotDefinition plotDefinition)
		{
			return plotDefinition is ICartesianPlotDefinition
				? plotDefinition._plotOption.type == _HlocPlotPlugin.name
				: false;
        }
    }
}
