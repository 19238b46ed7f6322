/*
 * Plugin registered as a data label definition builder under a fixed name and type, with high
 * priority. It builds a pie label definition only for bar cartesian plots whose axis mode is
 * Polygonal or Radial. The option's scope must also be null or one of two accepted names. In every
 * other case it returns null, so the plot gets no definition from this plugin.
 */
namespace GrapeCity.DataVisualization.Chart
{

using GrapeCity.DataVisualization.Options;


public class _RoundLayoutDataLabelForPiePlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
{
    public _RoundLayoutDataLabelForPiePlugin()
    {
        this.name = "composedChart.roundLayout.dataLabel.for.pie";
        this.type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
        this.priority = _PluginPriority.high;
    }

    public string name { get; private set; }

    public string type { get; private set; }

    public double priority { get; private set; }

    public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
    {
        var axisMode = plotDefinition._plotConfigOption.axisMode;

        if (plotDefinition is IBarCartesianPlotDefinition)
        {
            if (axisMode == AxisMode.Polygonal || axisMode == AxisMode.Radial)
            {
                // Arguments that are already a pie label option are used as they are. Otherwise
                // their raw option is wrapped in a new pie option, and strict mode is carried over
                // when the arguments expose it.
                IOption arguments = pluginOption != null ? pluginOption.arguments : null;
                var strictMode = arguments is IOptionStrictMode ? (bool?)((IOptionStrictMode)arguments)._strictMode : null;
                // With no plugin option or no arguments, the new pie option is built from a null
                // raw option.
                var dataLabelOption = (arguments is IRoundLayoutDataLabelForPieOption) ? (IRoundLayoutDataLabelForPieOption)arguments : new _RoundLayoutDataLabelForPieOption(arguments != null ? arguments.option() : null, strictMode);

                var scope = dataLabelOption.scope;
                // A null scope is accepted, as is the bar point scope or this plugin's own name.
                if (scope == null || scope == "composedChart.roundLayout.dataLabel.barPoint" || scope == "composedChart.roundLayout.dataLabel.for.pie")
                {
                    return new _RoundLayoutDataLabelForPieDefinition(plotDefinition, dataLabelOption);
                }
            }
        }
        return null;
    }

    public IQueryInterface queryInterface(string name)
    {
        if (name == "" || name == "")
        {
            return this;
        }
        return null;
    }
}

}
