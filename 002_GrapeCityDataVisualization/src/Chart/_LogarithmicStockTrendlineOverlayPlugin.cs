/*
 * A plugin that builds a logarithmic trendline overlay definition for candlestick or HLOC plot
 * definitions. A typed logarithmic trendline option is wrapped directly. A generic overlay option
 * is converted only when its type string is "logarithmicStockTrendline". Other plot kinds or
 * options produce null. Name, type and priority are set once in the constructor, so the static
 * default instance never changes.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LogarithmicStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		public static readonly _LogarithmicStockTrendlineOverlayPlugin _defaultPlugin = new _LogarithmicStockTrendlineOverlayPlugin();

		private string _name;

		private string _type;

		private double _priority;

		public string name
		{
			get => this._name;
			private set => this._name = value;
		}

		public string type
		{
			get
			{
				return _type;
			}
			private set
			{
				_type = value;
			}
		}

		public double priority
		{
			get
			{
				return _priority;
			}
			private set
			{
				_priority = value;
			}
		}

		public _LogarithmicStockTrendlineOverlayPlugin()
		{
			// The overlay builder checks for this same string on generic options.
			this.name = "logarithmicStockTrendline";
			this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
			this.priority = 1;
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			if (_CandlestickPlotUtility._isCandlestickPlotDefinition(plotDefinition) || _HlocPlotUtility._isHlocPlotDefinition(plotDefinition))
			{
				// Typed options are checked first, so a typed option is never subject to the
				// type-string test.
				if (option is ILogarithmicTrendlineOverlayOption)
				{
					ILogarithmicTrendlineOverlayOption logarithmicTrendlineOverlayOption = option as ILogarithmicTrendlineOverlayOption;
					return new _StockTrendlineOverlayDefinition(plotDefinition, logarithmicTrendlineOverlayOption);
				}
				if (option is IOverlayOption)
				{
					IOverlayOption overlayOption = option as IOverlayOption;
					if (overlayOption.type == "logarithmicStockTrendline")
					{
						bool? strictMode = ((overlayOption is IOptionStrictMode) ? ((IOptionStrictMode)overlayOption)._strictMode : null);
						// The option is rebuilt from its raw option() data, and strict mode is
						// copied when the generic option exposes it; otherwise strict mode is
						// null.
						return new _StockTrendlineOverlayDefinition(plotDefinition, new _LogarithmicTrendlineOverlayOption(option.option(), strictMode));
					}
				}
			}
			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			// Any name other than these two returns null.
			if (name == "IOverlayDefinitionBuilder" || name == "IPlugin")
			{
				return this;
			}
			return null;
		}
	}
}
