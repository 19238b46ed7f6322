/*
 * Supplies a data label definition builder that returns a smart data point label definition only
 * when the plot's axis mode is Cartesian and the text option's position is Outside, and only if
 * the option's scope is unset, "xy" or "hloc". Every other case returns null, so this builder
 * yields no definition.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SmartDataLabelPlugin : IDataLabelDefinitionBuilder, IQueryInterface, IPlugin
	{
		public static readonly _SmartDataLabelPlugin _defaultPlugin = new _SmartDataLabelPlugin();

		public _SmartDataLabelPlugin()
		{
			name = "_SmartDataLabelPlugin";
			priority = 1;
			type = _BuildInDataLabelDefinitionBuilderCollection._pluginType;
		}

		private bool _isVertical(IPlotDefinition plotDefinition)
		{
			return plotDefinition._plotConfigOption.axisMode == AxisMode.Cartesian;
		}

		public IDataLabelDefinition _buildDataLabelDefinition(IPlotDefinition plotDefinition, IPlotConfigTextOption option, IConfigPluginOption pluginOption)
		{
			// A null scope counts as a match; any other scope value returns null before the axis
			// mode is checked.
			if (option.scope != null && option.scope != "xy" && option.scope != "hloc")
			{
				return null;
			}
			if (_isVertical(plotDefinition))
			{
				var position = option.position;
				if (position == TextPosition.Outside)
				{
					return new _SmartDataPointLabelDefinition(plotDefinition, option);
				}
			}
			return null;
		}

		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			// The plugin answers only these two interface names with itself.
			if (name == "IDataLabelClickable" || name == "_IChartComponent")
			{
				return this;
			}

			return null;
		}
	}
}
