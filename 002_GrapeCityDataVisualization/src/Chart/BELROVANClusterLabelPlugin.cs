/*
 * Supplies a data-label builder that turns a text option scoped to the cluster label into a
 * cluster label definition. The builder first matches the option scope. It then requires plugin
 * options and a plot type other than cartesian, radialBar or polygon. Next it normalizes the
 * plugin arguments into a data-label option and checks that option's scope again. If any of these
 * checks fails, it returns null.
 */
using GrapeCity.DataVisualization.TypeScript;
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    public class BELROVANClusterLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        public BELROVANClusterLabelPlugin()
        {
            this.name = "belroVanClusterLabel";
            // The type reuses the plugin type constant of the built-in builder collection, and the
            // priority is fixed at 3.
            this.type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
            this.priority = 3;
        }
        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            if (option.scope == "belroVanClusterLabel")
            {
                if (pluginOption != null)
                {
                    if (!(plotDefinition._getType() == "cartesian" || plotDefinition._getType() == "radialBar" || plotDefinition._getType() == "polygon"))
                    {
                        var options = pluginOption.arguments;
                        // Strict mode is passed on only when the arguments implement the
                        // strict-mode interface; otherwise it stays null.
                        var strictMode = options is IOptionStrictMode ? ((IOptionStrictMode)(options))._strictMode : (bool?)null;
                        // Arguments that already are a data-label option are used as they are.
                        // Anything else is wrapped together with its JSON element, and null
                        // arguments are wrapped with a null element.
                        IGCESDataLabelOption datalabelOption = (IGCESDataLabelOption)(options is IGCESDataLabelOption ? options : new _BELROVANDataLabelOption(options == null ? (System.Text.Json.JsonElement?)(null) : options.option(), strictMode));
                        if (datalabelOption.scope == "belroVanClusterLabel")
                        {
                            return new _BelrovanBarCartesianClusterLabelDefinition(plotDefinition, datalabelOption);
                        }
                    }
                }
            }
            return null;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            // Only these two interface names return this instance; any other name gives null.
            if ((name == "GrapeCity.DataVisualization.Chart.IPlugin") || (name == "GrapeCity.DataVisualization.Chart.IDataLabelBuilder"))
            {
                return this;
            }
            return null;
        }

        public static readonly BELROVANClusterLabelPlugin defaultPlugin = new BELROVANClusterLabelPlugin();

    }
}
