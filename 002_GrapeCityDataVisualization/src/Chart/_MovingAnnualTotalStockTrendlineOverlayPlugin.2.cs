/*
 * Turns options into moving annual total trendline overlays for candlestick and HLOC plot
 * definitions, and registers as a plugin at the stock trendline priority. A typed moving annual
 * total option becomes an overlay directly, and a generic overlay option does so only when its
 * type names moving annual total. Any other plot or option gives null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _MovingAnnualTotalStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _MovingAnnualTotalStockTrendlineOverlayPlugin()
		{
			this.name          = _ConstStockTrendlineType.MovingAnnualTotal;
			this.type          = _ConstStockTrendlineType.MovingAnnualTotal;
			this.priority      = _Constants.PluginPriorityForStockTrendline;
		}

		public static readonly _MovingAnnualTotalStockTrendlineOverlayPlugin _defaultPlugin = new _MovingAnnualTotalStockTrendlineOverlayPlugin();

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			if (plotDefinition is ICandlestickPlotDefinition || plotDefinition is IHlocPlotDefinition)
			{
				if (option is IMovingAnnualTotalTrendlineOverlayOption)
				{
					IMovingAnnualTotalTrendlineOverlayOption result = option as IMovingAnnualTotalTrendlineOverlayOption;
					return new _StockTrendlineOverlayDefinition(plotDefinition, result);
				}
				else if(option is IOverlayOption)
				{
					IOverlayOption result = option as IOverlayOption;
					// A generic option that names a different trendline type reaches the final
					// null return.
					if (result.type == _ConstStockTrendlineType.MovingAnnualTotal)
					{
						// The conversion carries over the raw option value and the strict mode, or
						// null when the option has no strict mode.
						return new _StockTrendlineOverlayDefinition(plotDefinition, new _MovingAnnualTotalTrendlineOverlayOption(option.option(), result is IOptionStrictMode ? ((IOptionStrictMode)result)._strictMode : null));
					}
				}
			}

			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == _ConstPluginDataType.OverlayDefinitionBuilder || name == _ConstPluginDataType.Plugin)
				return this;
			return null;
		}

		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }
	}
}
