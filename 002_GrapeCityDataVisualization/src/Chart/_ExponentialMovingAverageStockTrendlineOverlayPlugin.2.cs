/*
 * Registers an exponential moving average trendline overlay for stock plots. The constructor fixes
 * name and type to the same string and sets priority to 1. _buildOverlayDefinition returns null
 * unless the plot is candlestick or HLOC. It then wraps the typed exponential moving average
 * option directly, or rebuilds one from a generic overlay option whose type string matches, and
 * returns null for anything else.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExponentialMovingAverageStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{		
		/// <summary>
		/// Set only in the constructor; outside code reads them through the properties, whose
		/// setters are private.
		/// </summary>
		private string _name;

        private string _type;

        private double _priority;

        public string name
		{
			get
			{
				 return this._name; 
			}
			private set
			{
				 this._name = value; 
			}
		}
		
		public string type
		{
			get
			{
				 return this._type; 
			}
			private set
			{
				 this._type = value; 
			}
		}
		
		public double priority
		{
			get
			{
				 return this._priority; 
			}
			private set
			{
				 this._priority = value; 
			}
		}
		
		/// <summary>
		/// A shared instance built when the type is initialized, so callers can use this plugin
		/// without creating their own.
		/// </summary>
		public static readonly _ExponentialMovingAverageStockTrendlineOverlayPlugin _defaultPlugin = (new _ExponentialMovingAverageStockTrendlineOverlayPlugin());
		public _ExponentialMovingAverageStockTrendlineOverlayPlugin() {
				this.name = dt.j("╚", 59493);
				this.priority = 1;
				this.type = dt.j("╚", 59493);
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// Both plot kinds are accepted and any other gives null before the option is examined.
			if (!(plotDefinition is ICandlestickPlotDefinition) && !(plotDefinition is IHlocPlotDefinition))
			{
				return null;
			}
			// A typed option wins over the generic path, so no type-string match is needed for it.
			if (option is IExponentialMovingAverageTrendlineOverlayOption)
			{
				IExponentialMovingAverageTrendlineOverlayOption option2 = (option as IExponentialMovingAverageTrendlineOverlayOption);
				return new _StockTrendlineOverlayDefinition(plotDefinition, option2);
			}
			if (option is IOverlayOption)
			{
				IOverlayOption option3 = (option as IOverlayOption);
				if (option3.type == dt.j("╚", 59942))
				{
					// Null is passed when the generic option is not an IOptionStrictMode, and its
					// flag otherwise.
					bool? strictMode = (option3 is IOptionStrictMode) ? (option3 as IOptionStrictMode)._strictMode : null;
					return new _StockTrendlineOverlayDefinition(plotDefinition, new _ExponentialMovingAverageTrendlineOverlayOption(option.option(), strictMode));
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Two names map to this object; any other name yields null.
			if (name == dt.j("╚", 60158) || name == dt.j("╚", 62058))
			{
				return this;
			}
			return null;
		}
	}
}
