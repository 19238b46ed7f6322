/*
 * Registers a data-label builder that produces donut-flipping point label definitions only for bar
 * plots that are not axis-swapped and whose axis mode is Radial or Polygonal. The builder first
 * rejects text options whose scope is set to anything other than the chart-element scope or ALL.
 * It then turns the plugin arguments into a donut-flipping label option, reusing them when they
 * already implement that interface, and checks that option's scope the same way. Only then does it
 * wrap the plot and option in a _BelrovanDonutFlippingDataPointLabelDefinition; a null return
 * means the plugin declines the plot.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System;
    using GrapeCity.DataVisualization.TypeScript;


    public class BELROVANDonutFlippingDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
    {
        /// <summary>
        /// Shared instance; because the constructor fixes name, type and priority, every instance
        /// reports the same identity.
        /// </summary>
        public static readonly BELROVANDonutFlippingDataLabelPlugin defaultPlugin = new BELROVANDonutFlippingDataLabelPlugin();

        public BELROVANDonutFlippingDataLabelPlugin()
        {
            name = "belrovanDonutFlippingDataLabelPlugin";
            type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
            priority = 12;
        }

        /// <summary>
        /// True only for the Radial and Polygonal axis modes; Cartesian and any other mode give
        /// false.
        /// </summary>
        private bool _isNumericalOrTimeAxis(IPlotDefinition plotDefinition) =>
        plotDefinition._plotConfigOption.axisMode == GrapeCity.DataVisualization.Options.AxisMode.Radial || plotDefinition._plotConfigOption.axisMode == GrapeCity.DataVisualization.Options.AxisMode.Polygonal;

        public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition,
            GrapeCity.DataVisualization.Options.IPlotConfigTextOption option, GrapeCity.DataVisualization.Options.IConfigPluginOption pluginOption)
        {
            // A null scope counts as unrestricted; any other value must equal the chart-element
            // scope or ALL.
            if (option.scope !=null && ((option.scope != BELROVANDonutFlippingPseudo3dPluginScope._ChartElement)
                && (option.scope != ScopeFunctionKind._ALL)))
            {
                return null;
            }
         
            if (pluginOption != null
                && plotDefinition._getType() == PlotTypes.Bar
                && ((plotDefinition._plotConfigOption.swapAxes)==false)
                && this._isNumericalOrTimeAxis(plotDefinition))
            {
                var newOption = pluginOption.arguments;
                // Strict mode is carried over only when the arguments implement IOptionStrictMode,
                // otherwise null is passed; null arguments build the new option from a null option
                // value.
                var argumentStrictMode = newOption is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
                var argument = newOption is GrapeCity.DataVisualization.Options.IGCESDonutFlippingDataLabelOption belrovanDonutFlippingDataLabelOption ? belrovanDonutFlippingDataLabelOption : new GrapeCity.DataVisualization.Options._BELROVANDonutFlippingDataLabelOption(newOption == null ? null : newOption.option(), argumentStrictMode);

                if (argument.scope != null && ((argument.scope != BELROVANDonutFlippingPseudo3dPluginScope._ChartElement)
                    && (argument.scope != ScopeFunctionKind._ALL)))
                {
                    return null;
                }
                var definition = new _BelrovanDonutFlippingDataPointLabelDefinition(plotDefinition, argument);
                return definition;
            }
            return null;
        }

        private string nameField;
        public string name { get => nameField; private set => nameField = value; }

        private string typeField;
        public string type { get => typeField; private set => typeField = value; }

        private double priorityField;
        public double priority { get => priorityField; private set => priorityField = value; }

        /// <summary>
        /// Answers only for the builder interface name and this plugin's own name; any other name,
        /// including the other interfaces this class implements, gives null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "IDataLabelDefinitionBuilder" || name == "belrovanDonutFlippingDataLabelPlugin")
            {
                return this;
            }
            return null;
        }
    }
}
