/*
 * Declares a builder that takes a list of plugin options and returns a date parser, using the same
 * signature shape as the aggregator plugin builder.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateParserPluginBuilder
    {
        /// <summary>
        /// 根据config对象获取对应的dateParser对象
        /// </summary>
        /// <param name="pluginOptions">pluginOption数组</param>
        /// <returns>dateParser 对象</returns>
        IDateParser _buildDateParser(List<IConfigPluginOption> pluginOptions);
    }
}
