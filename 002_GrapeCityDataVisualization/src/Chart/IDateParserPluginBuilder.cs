/*
 * Builds a date parser from a list of plugin configuration options.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDateParserPluginBuilder
    {
        IDateParser _buildDateParser(List<IConfigPluginOption> pluginOptions);
    }
}
