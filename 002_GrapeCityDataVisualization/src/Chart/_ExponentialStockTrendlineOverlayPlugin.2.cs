/*
 * Registers an exponential trendline overlay for candlestick and HLOC plots. Name, type and
 * priority are auto-properties set once in the constructor, and a static default instance is
 * shared. An option becomes a _StockTrendlineOverlayDefinition when it is already the exponential
 * trendline option, or when it is a generic overlay option with a matching type string, rebuilt
 * from its raw data. Anything else returns null.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExponentialStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public string name
		{
			get;
			private set;
		}
		
		public string type
		{
			get;
			private set;
		}
		
		public double priority
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Shared instance created at type initialization.
		/// </summary>
		public static readonly _ExponentialStockTrendlineOverlayPlugin _defaultPlugin = (new _ExponentialStockTrendlineOverlayPlugin());
		public _ExponentialStockTrendlineOverlayPlugin() {
				this.name = dt.j("╚", 58038);
				this.priority = 1;
				this.type = dt.j("╚", 58038);
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			if (!(plotDefinition is ICandlestickPlotDefinition) && !(plotDefinition is IHlocPlotDefinition))
			{
				return null;
			}
			// Tested before the generic IOverlayOption branch, so an option that is both skips the
			// type check.
			if (option is IExponentialTrendlineOverlayOption)
			{
				IExponentialTrendlineOverlayOption option2 = (option as IExponentialTrendlineOverlayOption);
				return new _StockTrendlineOverlayDefinition(plotDefinition, option2);
			}
			if (option is IOverlayOption)
			{
				IOverlayOption option3 = (option as IOverlayOption);
				if (option3.type == dt.j("╚", 63308))
				{
					// Carries the strict-mode flag over when present, else null.
					bool? strictMode = (option3 is IOptionStrictMode) ? (option3 as IOptionStrictMode)._strictMode : null;
					return new _StockTrendlineOverlayDefinition(plotDefinition, new _ExponentialTrendlineOverlayOption(option.option(), strictMode));
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Answers itself for two names only; every other name gives null.
			if (name == dt.j("╚", 62213) || name == dt.j("╚", 58584))
			{
				return this;
			}
			return null;
		}
	}
}
