// Copies kept out of the build, moved unchanged from IInnerPlotAreaLayouting.cs: the built copies stand in other files.
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{

    public interface IInnerPlotAreaLayoutingBuilder : IQueryInterface
    {
        /// <summary>
        /// Built from the plugin option of the configuration.
        /// </summary>
        IInnerPlotAreaLayouting buildInnterPlotAreaLayouting(IConfigPluginOption pluginOption);
    }
}
