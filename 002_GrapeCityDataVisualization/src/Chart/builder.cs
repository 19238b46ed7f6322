using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregatorPluginBuilder
    {
        IAggregator _buildAggregator(List<Options.IConfigPluginOption> pluginOptions);
    }

    public interface IAggregatorBuilder : IQueryInterface
    {
        IAggregator _buildAggregator();
    }
}
