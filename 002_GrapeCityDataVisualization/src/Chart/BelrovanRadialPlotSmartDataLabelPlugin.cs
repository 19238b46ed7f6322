/*
 * Builds the smart data-label definition for bar plots. The shared defaultPlugin answers interface
 * queries for its plugin and builder roles. Its builder returns a
 * _EChartsSmartDataPointLabelDefinition only when the plot type, axis mode and option scope all
 * match, and null otherwise.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class BelrovanRadialPlotSmartDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
	{
		public BelrovanRadialPlotSmartDataLabelPlugin()
		{
			this.name = "_belrovanRadialPlotSmartDataLabelPlugin";
			this.type = "chart:dataLabels";
			this.priority = 5.5;
		}

		/// <summary>
		/// Example: a bar cartesian definition in Radial mode whose option scope equals
		/// ChartPlugins._smartDataLabelPluginScope gets a definition. The same definition with
		/// another axis mode or scope gets null.
		/// </summary>
		public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
		{
			var axisMode = plotDefinition._plotConfigOption.axisMode;
			if (plotDefinition is IBarCartesianPlotDefinition)
			{
				if (axisMode == AxisMode.Cartesian || axisMode == AxisMode.Radial)
				{
					var arguments = pluginOption != null ? pluginOption.arguments : null;
					var strictMode = arguments is IOptionStrictMode ari ? ari._strictMode : null;
					// Arguments that already implement the option interface are used unchanged;
					// any other arguments are parsed into a new _EChartsSmartDataLabelOption, and
					// null arguments give one holding only defaults.
					IBelrovanRadialPlotSmartDataLabelOption smartDataLabelOption = arguments is IBelrovanRadialPlotSmartDataLabelOption sdlo ? sdlo : new _EChartsSmartDataLabelOption(arguments?.option(), strictMode);
					if (smartDataLabelOption.scope == ChartPlugins._smartDataLabelPluginScope)
					{
						return new _EChartsSmartDataPointLabelDefinition(plotDefinition, smartDataLabelOption);
					}
				}
			}
			return null;
		}

		public static readonly BelrovanRadialPlotSmartDataLabelPlugin defaultPlugin = new BelrovanRadialPlotSmartDataLabelPlugin();

		public string name { get; private set; }

		public string type { get; private set; }

		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			if (name == "Plugin" || name == "DataLabelsDefinitionBuilder")
			{
				return this;
			}

			return null;
		}
	}
}
