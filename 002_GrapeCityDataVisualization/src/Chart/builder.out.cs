// Copies kept out of the build, moved unchanged from builder.cs: the built copies stand in other files.
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IAggregatorPluginBuilder
    {
        IAggregator _buildAggregator(List<Options.IConfigPluginOption> pluginOptions);
    }
}
