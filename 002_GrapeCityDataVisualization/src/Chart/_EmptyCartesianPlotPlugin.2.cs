// Moved from _BarCartesianSeriesView.3.out.cs (its plugin type now the plot-builder collection's): the copy of _EmptyCartesianPlotPlugin whose callers fit (plain plugin names).

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot builder plugin that handles only plot options of type "empty". It is registered under
    /// the built-in plot builder collection's plugin type with priority 0.
    /// </summary>
    public class _EmptyCartesianPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        public _EmptyCartesianPlotPlugin()
        {
            name = "_core_cartesian_empty";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 0;
        }
        /// <summary>
        /// For the "empty" type it builds an empty cartesian plot definition from the layout, the
        /// data schema the layout finds for the option's data, and the option itself. Any other
        /// type gives null.
        /// </summary>
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            if (option.type == ("empty"))
            {
                return new _EmptyCartesianPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option);
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Both the cartesian and the general plot-definition-builder names return this plugin;
        /// every other name gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "_ICartesianPlotDefinitionBuilder" || name == "_IPlotDefinitionBuilder")
            {
                return this;
            }
            return null;
        }
    }
}
