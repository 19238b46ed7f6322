// Moved from _BarCartesianSeriesView.3.out.cs (its plugin type now the plot-builder collection's): the copy of _FunnelPlotPlugin whose callers fit (plain plugin names).

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Plot-definition builder plugin that turns a plot option into a funnel plot definition, or
    /// returns null when the option does not qualify.
    /// </summary>
    public class _FunnelPlotPlugin : IPlotDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// The name, the plugin type of the built-in plot-builder collection and priority 0 are set
        /// once here; the private setters keep them fixed after construction.
        /// </summary>
        public _FunnelPlotPlugin()
        {
            name = "_core_cartesian_pie";
            type = _BuildInPlotDefinitionBuilderCollection._pluginType;
            priority = 0;
        }
        public IPlotDefinition _buildPlotDefinition(IPlotListLayoutDefinition layoutDefinition, GrapeCity.DataVisualization.Options.IPlotOption option, IPlotDefinitionBuildContext context)
        {
            // Both tests must pass: option.type must equal "pie" exactly (ordinal,
            // case-sensitive), and _isFunnel must accept the layout's dv config option together
            // with this plot's config.
            if (option.type == ("pie") && _FunnelUtility._isFunnel(layoutDefinition._getDvConfigOption(), option.config))
            {
                // The data schema is looked up by the option's data reference, and the last
                // constructor argument is passed as null.
                return new _FunnelPlotDefinition<IPlotListLayoutDefinition>(layoutDefinition, layoutDefinition._findDataSchema(option.data), option, null);
            }
            return null;
        }
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        /// <summary>
        /// Returns this builder for either of the two builder names and null for any other name,
        /// including null.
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
