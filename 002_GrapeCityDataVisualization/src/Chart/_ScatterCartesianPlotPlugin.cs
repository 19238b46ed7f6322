/*
 * Plugin that turns plot options of type "Scatter" into scatter plot definitions bound to the
 * layout's data schema for option.data. The constructor fixes its name, priority and type, which
 * are read-only from outside. queryInterface exposes the object under its builder and plugin
 * interface names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para xml:lang="en">
    /// <includegraphics>doc_files/PlotViews/CartesianScatterPlotView.png</includegraphics>
    /// </para>
    /// <para xml:lang="zh">
    /// <includegraphics>doc_files/PlotViews/CartesianScatterPlotView.png</includegraphics>
    /// </para>
    /// </summary>
    public class _ScatterCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <inheritdoc />
        public _ScatterCartesianPlotPlugin()
        {
            name = "_ScatterCartesianPlot";            
            priority = 50;
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
        }
        /// <inheritdoc />
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // The type match is exact and case-sensitive. Every other type returns null, and the
            // context argument is not used.
            switch (option.type)
            {
                case "Scatter":
                    return new _ScatterCartesianPlotDefinition<IPlotListLayoutDefinition>(
                        layoutDefinition,
                        layoutDefinition._findDataSchema(option.data), option);
                default:
                    return null;
            }
        }

        /// <inheritdoc />
        public string name { get; private set; }

        /// <inheritdoc />
        public string type { get; private set; }

        /// <inheritdoc />
        public double priority { get; private set; }

        /// <inheritdoc />
        public IQueryInterface queryInterface(string name)
        {
            // Querying by nameof(IQueryInterface) is not among the cases and returns null, as does
            // any unknown name.
            switch (name)
            {
                case nameof(IPlotDefinitionBuilder):
                case nameof(IPlugin):
                    return this;
                default:
                    return null;
            }
        }
    }
}
