/*
 * Plugin that turns plot options of type "Text" into text plot definitions bound to the layout's
 * data schema for option.data. Name, priority and type are set once in the constructor, and
 * queryInterface exposes the object under its builder and plugin names.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// <para xml:lang="en">
    /// <includegraphics>doc_files/PlotViews/CartesianTextPlotView.png</includegraphics>
    /// </para>
    /// <para xml:lang="zh">
    /// <includegraphics>doc_files/PlotViews/CartesianTextPlotView.png</includegraphics>
    /// </para>
    /// </summary>
    public class _TextCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <inheritdoc />
        public _TextCartesianPlotPlugin()
        {
            name = "_TextCartesianPlot";
            priority = 30;
            type = "Text";
        }
        /// <inheritdoc />
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // Only the exact type "Text" builds a definition. Any other type returns null, and the
            // build context is not used.
            switch (option.type)
            {
                case "Text":
                    return new _TextCartesianPlotDefinition<IPlotListLayoutDefinition>(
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
            // Only the names of IPlotDefinitionBuilder and IPlugin return this object; anything
            // else, IQueryInterface included, returns null.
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
