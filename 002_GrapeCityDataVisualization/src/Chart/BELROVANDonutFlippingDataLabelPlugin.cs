/*
 * Builds donut flipping data label definitions for the plugin system. queryInterface returns this
 * instance for the builder interface, and _buildDataLabelDefinition returns null for unsupported
 * scopes, plots or axis setups. Otherwise it wraps the plugin arguments in a typed option and
 * creates the definition from it.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANDonutFlippingDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        public static readonly BELROVANDonutFlippingDataLabelPlugin defaultPlugin = new BELROVANDonutFlippingDataLabelPlugin();

        public BELROVANDonutFlippingDataLabelPlugin()
        {
            name = "_default";
            type = "belrovanDonutFlipping";
            priority = PluginPriority.default_;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        public IQueryInterface? queryInterface(string name)
        {
            // Only the builder interface name and "_default" resolve to this object, and any other
            // name gets null.
            if (name != "IDataLabelDefinitionBuilder" && name != "_default")
            {
                return null;
            }

            return this;
        }

        public IDataLabelDefinition? _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption? pluginOption)
        {
            // A null scope is accepted, and only point and current point scopes are built here.
            if (option.scope != null && option.scope != ScopeType.point && option.scope != ScopeType.currentPoint)
            {
                return null;
            }

            // pluginOption is tested first, so a null plugin option never reaches the arguments
            // access below.
            if (pluginOption == null || plotDefinition._getType() != "seriesDefinition" || plotDefinition._plotConfigOption.swapAxes || !this._isSupportedAxisMode(plotDefinition))
            {
                return null;
            }

            var arguments = pluginOption.arguments;
            var strictMode = arguments is IOptionStrictMode ? ((IOptionStrictMode)arguments)._strictMode : null;

            // Arguments that already implement the typed option are used as they are. Anything
            // else, including null arguments, is wrapped with its raw option and strict mode.
            var argumentsOption = arguments is IGCESDonutFlippingDataLabelOption arguments1 ? arguments1 : new _BELROVANDonutFlippingDataLabelOption(arguments?.option(), strictMode);

            // The plugin arguments carry their own scope, which must also be point or current
            // point.
            if (argumentsOption.scope != null && argumentsOption.scope != ScopeType.point && argumentsOption.scope != ScopeType.currentPoint)
            {
                return null;
            }

            return new _BelrovanDonutFlippingDataPointLabelDefinition(plotDefinition, argumentsOption);
        }

        private bool _isSupportedAxisMode(IPlotDefinition plotDefinition)
        {
            return plotDefinition._plotConfigOption.axisMode == AxisMode.cartesian || plotDefinition._plotConfigOption.axisMode == AxisMode.radar;
        }
    }
}
