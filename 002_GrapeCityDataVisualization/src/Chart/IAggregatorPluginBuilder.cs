/*
 * Declares a builder contract that takes a list of configured plugin options and returns the
 * aggregator that implementations pick or create from them.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregatorPluginBuilder
    {
        /// <summary>
        /// 根据config对象获取对应的aggregator对象
        /// </summary>
        /// <param name="pluginOptions">pluginOption数组</param>
        /// <returns>aggregator对象</returns>
        IAggregator _buildAggregator(List<IConfigPluginOption> pluginOptions);
    }
}
