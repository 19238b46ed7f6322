/*
 * Decides whether a bar plot gets swapped-bar floating data labels and, if so, builds their
 * definition. _buildDataLabelDefinition runs a chain of checks and returns null at the first one
 * that fails: the text option's scope, the presence of plugin options, the plot type, swapped
 * axes, and an axis mode outside Cartesian and XY. When every check passes, the plugin arguments
 * become a floating label option, and the definition is built from that option and the plot
 * definition.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Chart.Geometries;

namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANSwappedBarFloatingDataLabelPlugin : IDataLabelDefinitionBuilder
    {
        /// <summary>
        /// Shared instance; the constructor sets fixed values, so every instance reports the same
        /// name, type and priority.
        /// </summary>
        static public readonly BELROVANSwappedBarFloatingDataLabelPlugin defaultPlugin = new BELROVANSwappedBarFloatingDataLabelPlugin();

        public BELROVANSwappedBarFloatingDataLabelPlugin()
        {
            name = "BELROVANSwappedBarFloatingDataLabelPlugin";
            type = PluginType.DataLabelDefinitionBuilder;
            priority = 2;
        }

        private bool _isConsistant(IPlotDefinition plotDefinition)
        {
            return ((plotDefinition._plotConfigOption.axisMode == AxisMode.Cartesian)|| (plotDefinition._plotConfigOption.axisMode == AxisMode.XY));
        }

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
        {
            // A null scope passes this check, while any scope set to something other than Bar or
            // HBar stops the build.
            if (option.scope != null && option.scope != PlotTypes.Bar && option.scope != PlotTypes.HBar)
                return null;
            if (pluginOption == null)
                return null;
            if (plotDefinition._getType() != PlotTypes.Bar)
                return null;
            if (plotDefinition._plotConfigOption.swapAxes)
            {
                // A definition is built only when the axis mode is neither Cartesian nor XY; the
                // other modes return null.
                if (!_isConsistant(plotDefinition))
                {
                    var arguments = pluginOption.arguments;
                    var strictMode = (arguments is IOptionStrictMode optionStrictModel) ? optionStrictModel._strictMode : default(bool?);
                    // Arguments that already implement the floating option are used as they are;
                    // other arguments are wrapped in a new option built from their raw option
                    // value (null when there are no arguments) and their strict mode, which is
                    // null if they don't expose one.
                    var dvOption = (arguments is IGCESSwappedBarFloatingDataLabelOption) ? (IGCESSwappedBarFloatingDataLabelOption)arguments : new _BELROVANSwappedBarFloatingDataLabelOption(arguments?.option(), strictMode);

                    if (dvOption.scope != null && dvOption.scope != PlotTypes.Bar && dvOption.scope != PlotTypes.HBar)
                        return null;

                    return new _BelrovanSwappedBarFloatingDataPointLabelDefinition(plotDefinition, dvOption);
                }
                else
                    return null;
            }
            return null;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        public IQueryInterface queryInterface(string name)
        {
            if (name == QueryInterfaceName.Plugin || name == QueryInterfaceName.DataLabelDefinitionBuilder)
                return this;
            return null;
        }
    }
}
