/*
 * Creates logarithmic trendline overlay definitions for candlestick and HLOC plots only, and
 * serves as a plugin whose name and type are both the logarithmic trendline constant. A typed
 * logarithmic option is wrapped as given, while a generic overlay option is converted when its
 * type matches. Otherwise null is returned.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LogarithmicStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _LogarithmicStockTrendlineOverlayPlugin()
		{
			this.name          = _ConstStockTrendlineType.Logarithmic;
			this.type          = _ConstStockTrendlineType.Logarithmic;
			this.priority      = _Constants.PluginPriorityForStockTrendline;
		}

		/// <summary>
		/// Shared instance, created once when the class is initialized.
		/// </summary>
		public static readonly _LogarithmicStockTrendlineOverlayPlugin _defaultPlugin = new _LogarithmicStockTrendlineOverlayPlugin();

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			if (plotDefinition is ICandlestickPlotDefinition || plotDefinition is IHlocPlotDefinition)
			{
				if (option is ILogarithmicTrendlineOverlayOption)
				{
					ILogarithmicTrendlineOverlayOption result = option as ILogarithmicTrendlineOverlayOption;
					return new _StockTrendlineOverlayDefinition(plotDefinition, result);
				}
				else if(option is IOverlayOption)
				{
					IOverlayOption result = option as IOverlayOption;
					if (result.type == _ConstStockTrendlineType.Logarithmic)
					{
						// The conversion keeps the raw option value and the strict mode, which is
						// null when the generic option lacks one.
						return new _StockTrendlineOverlayDefinition(plotDefinition, new _LogarithmicTrendlineOverlayOption(option.option(), result is IOptionStrictMode ? ((IOptionStrictMode)result)._strictMode : null));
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
