/*
 * Builds data label definitions for value-scoped labels on cartesian and hierarchical plots, and
 * answers capability lookups by name. _buildDataLabelDefinition returns null for plots that are
 * neither cartesian nor hierarchical, for text scopes other than null, "value" or "y", and for
 * plots of type bar, donutBar or donut. Otherwise it resolves the plugin arguments into a data
 * label option and returns a _BelrovanCartesianDataPointLabelDefinition. A shared default instance
 * is available through defaultPlugin.
 */
using System.Threading.Tasks;
using System.Text.Json;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;
using System.Text.Json.Nodes;

namespace GrapeCity.DataVisualization.Chart
{

    /// <summary>
    /// Data label plugin definition
    /// </summary>
    public class BELROVANDataLabelPlugin:IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        string _name;
        string _type;
        double _priority;
        public string name { get => _name; private set { _name = value; } }
        public string type { get => _type; private set { _type = value; } }
        public double priority { get => _priority; private set { _priority = value; } }
        /// <summary>
        /// Returns this instance for its two accepted names and null for any other name.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            switch (name)
            {
                case "IDataLabelDefinitionBuilder":
                case "BELROVANDataLabelPlugin":
                    return this;
                default: return null;
            }
        }
        public BELROVANDataLabelPlugin()
        {
            name = "BELROVANDataLabelPlugin";
            type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
            priority = 0;
        }

        public static readonly BELROVANDataLabelPlugin defaultPlugin = new BELROVANDataLabelPlugin();

        /// <summary>
        /// A plot counts as hierarchical when its encodings definition implements
        /// IHierarchicalEncodingsDefinition.
        /// </summary>
        bool isDonutBarPlot(IPlotDefinition plotDefinition)
        {
            bool hierarchical = plotDefinition._getEncodingsDefinition() is IHierarchicalEncodingsDefinition;
            return hierarchical;
        }
        
        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // Non-cartesian plots pass only when their encodings are hierarchical.
            if (!(plotDefinition is ICartesianPlotDefinition))
            {
                if (!isDonutBarPlot(plotDefinition))
                    return null;
            }
            if (!(option.scope == null || option.scope == "value" || option.scope == "y"))
                return null;
            // Plots of these three types get no definition here even after passing the checks
            // above.
            if (plotDefinition._getType() == "bar" || plotDefinition._getType() == "donutBar" || plotDefinition._getType() == "donut")
                return null;
            IOption userOption = pluginOption != null ? pluginOption.arguments : null;
            // strictMode stays null unless the arguments implement IOptionStrictMode.
            bool? strictMode = userOption is IOptionStrictMode ? ((IOptionStrictMode)userOption)._strictMode : null;
            // Arguments that already implement IGCESDataLabelOption are used as they are.
            // Otherwise their raw option, or null when there are no arguments, is wrapped together
            // with strictMode.
            IGCESDataLabelOption belrovanOption = userOption is IGCESDataLabelOption ? (IGCESDataLabelOption)userOption : new _BELROVANDataLabelOption(userOption==null?null:userOption.option(), strictMode);

            // The scope is checked again on the resolved option, so a plugin argument with another
            // scope yields null even when the text option's scope passed.
            if (belrovanOption.scope == null || belrovanOption.scope == "value" || belrovanOption.scope == "y") {
                return new _BelrovanCartesianDataPointLabelDefinition(plotDefinition, belrovanOption);
            }
            return null;
        }
    }
}
