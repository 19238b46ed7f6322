/*
 * Produces linear trendline overlay definitions for candlestick or HLOC plot definitions and
 * exposes itself as an overlay builder and plugin. Typed linear options pass straight through,
 * generic overlay options are converted only when their type is Linear, and every other case
 * returns null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LinearStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _LinearStockTrendlineOverlayPlugin()
		{
			this.name          = _ConstStockTrendlineType.Linear;
			this.type          = _ConstStockTrendlineType.Linear;
			this.priority      = _Constants.PluginPriorityForStockTrendline;
		}

		public static readonly _LinearStockTrendlineOverlayPlugin _defaultPlugin = new _LinearStockTrendlineOverlayPlugin();

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			if (plotDefinition is ICandlestickPlotDefinition || plotDefinition is IHlocPlotDefinition)
			{
				// The typed check comes first, so a typed linear option is used as is even if it
				// also implements the generic overlay interface.
				if (option is ILinearTrendlineOverlayOption)
				{
					ILinearTrendlineOverlayOption result = option as ILinearTrendlineOverlayOption;
					return new _StockTrendlineOverlayDefinition(plotDefinition, result);
				}
				else if(option is IOverlayOption)
				{
					IOverlayOption result = option as IOverlayOption;
					if (result.type == _ConstStockTrendlineType.Linear)
					{
						return new _StockTrendlineOverlayDefinition(plotDefinition, new _LinearTrendlineOverlayOption(option.option(), result is IOptionStrictMode ? ((IOptionStrictMode)result)._strictMode : null));
					}
				}
			}

			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Any other name returns null, meaning this plugin does not provide that role.
			if (name == _ConstPluginDataType.OverlayDefinitionBuilder || name == _ConstPluginDataType.Plugin)
				return this;
			return null;
		}

		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }
	}
}
