/*
 * Builds Fourier trendline overlay definitions for candlestick and HLOC plots and answers plugin
 * queries. An option already typed as a Fourier trendline option is wrapped directly. A generic
 * overlay option is converted only when its type is Fourier, and anything else yields null.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _FourierStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public _FourierStockTrendlineOverlayPlugin()
		{
			this.name          = _ConstStockTrendlineType.Fourier;
			this.type          = _ConstStockTrendlineType.Fourier;
			this.priority      = _Constants.PluginPriorityForStockTrendline;
		}

		public static readonly _FourierStockTrendlineOverlayPlugin _defaultPlugin = new _FourierStockTrendlineOverlayPlugin();

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// Other plot kinds fall through to null, so no trendline overlay is built for them.
			if (plotDefinition is ICandlestickPlotDefinition || plotDefinition is IHlocPlotDefinition)
			{
				if (option is IFourierTrendlineOverlayOption)
				{
					IFourierTrendlineOverlayOption result = option as IFourierTrendlineOverlayOption;
					return new _StockTrendlineOverlayDefinition(plotDefinition, result);
				}
				else if(option is IOverlayOption)
				{
					IOverlayOption result = option as IOverlayOption;
					if (result.type == _ConstStockTrendlineType.Fourier)
					{
						// Rebuilds a typed Fourier option from the generic option's raw value,
						// passing its strict mode when it has one and null otherwise.
						return new _StockTrendlineOverlayDefinition(plotDefinition, new _FourierTrendlineOverlayOption(option.option(), result is IOptionStrictMode ? ((IOptionStrictMode)result)._strictMode : null));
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
