/*
 * Registers a trendline overlay for stock plots. A shared default instance has fixed name, type
 * and priority, and queryInterface answers two interface names with itself.
 * _buildOverlayDefinition yields a _StockTrendlineOverlayDefinition only for candlestick or HLOC
 * plots, and only when the option is the cumulative moving average option or a generic overlay
 * option whose type string matches.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CumulativeMovingAverageStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{		
		/// <summary>
		/// Backing fields for the name, type and priority properties; only the constructor writes
		/// them, through the private setters.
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
		/// One instance created when the type is initialized, so every user of _defaultPlugin
		/// shares the same plugin object.
		/// </summary>
		public static readonly _CumulativeMovingAverageStockTrendlineOverlayPlugin _defaultPlugin = (new _CumulativeMovingAverageStockTrendlineOverlayPlugin());
		public _CumulativeMovingAverageStockTrendlineOverlayPlugin() {
				this.name = dt.j("╚", 62522);
				this.priority = 1;
				this.type = dt.j("╚", 62522);
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// Any other plot kind gets null, whatever the option is.
			if (!(plotDefinition is ICandlestickPlotDefinition) && !(plotDefinition is IHlocPlotDefinition))
			{
				return null;
			}
			// The typed option is checked before the generic IOverlayOption, so an option that
			// implements both is wrapped directly and its type string is never compared.
			if (option is ICumulativeMovingAverageTrendlineOverlayOption)
			{
				ICumulativeMovingAverageTrendlineOverlayOption option2 = (option as ICumulativeMovingAverageTrendlineOverlayOption);
				return new _StockTrendlineOverlayDefinition(plotDefinition, option2);
			}
			if (option is IOverlayOption)
			{
				IOverlayOption option3 = (option as IOverlayOption);
				if (option3.type == dt.j("╚", 60918))
				{
					// Keeps the strict-mode flag when the generic option has one and passes null
					// otherwise; the replacement option is built from the raw option() data.
					bool? strictMode = (option3 is IOptionStrictMode) ? (option3 as IOptionStrictMode)._strictMode : null;
					return new _StockTrendlineOverlayDefinition(plotDefinition, new _CumulativeMovingAverageTrendlineOverlayOption(option.option(), strictMode));
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Returns itself for either of two names and null for every other name.
			if (name == dt.j("╚", 60771) || name == dt.j("╚", 60266))
			{
				return this;
			}
			return null;
		}
	}
}
