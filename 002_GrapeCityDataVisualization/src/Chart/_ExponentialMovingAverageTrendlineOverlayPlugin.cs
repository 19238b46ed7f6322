/*
 * Produces an exponential moving average trendline overlay, but only for bar, line, scatter or
 * area cartesian plot definitions. An option qualifies if it already implements the exponential
 * moving average trendline interface, or if it is an overlay option whose type is
 * "exponentialMovingAverageTrendline"; the latter is rebuilt from its raw option() data. Input
 * that does not qualify gives null.
 */
using Options1 = GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ExponentialMovingAverageTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin
	{
		private string _name;
		public string name
		{
			get { return _name; }
			private set { _name = value; }
		}

		private string _type;
		public string type
		{
			get { return _type; }
			private set { _type = value; }
		}

		private double _priority;
		public double priority
		{
			get { return _priority; }
			private set { _priority = value; }
		}

		/// <summary>
		/// Name is empty and priority zero; type is the _pluginType value from the built-in overlay
		/// builder collection, the same value the other trendline plugins here use.
		/// </summary>
		public _ExponentialMovingAverageTrendlineOverlayPlugin()
		{
			name = "";
			type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
			priority = 0;
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, Options1.IOption option, Options1.IConfigPluginOption pluginOption)
		{
			if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
			{
				if (option is Options1.IExponentialMovingAverageTrendlineOverlayOption)
				{
					var trendlineOption = (Options1.IExponentialMovingAverageTrendlineOverlayOption)option;

					return new _TrendlineDefinition(plotDefinition, trendlineOption);
				}
				else if (option is Options1.IOverlayOption overlayOption && overlayOption.type == "exponentialMovingAverageTrendline")
				{
					// The raw option data is rewrapped in the typed class; strict mode is null
					// unless the source option implements IOptionStrictMode. The comparison is
					// exact, so "exponentialTrendline" does not match here.
					var strictMode = option is IOptionStrictMode optionStrictMode ? optionStrictMode._strictMode : null;
					var trendlineOption = new Options1._ExponentialMovingAverageTrendlineOverlayOption(option.option(), strictMode);

					return new _TrendlineDefinition(plotDefinition, trendlineOption);
				}
			}

			return null;
		}

		/// <summary>
		/// The same instance answers for both interface names; unknown names give null.
		/// </summary>
		public IQueryInterface queryInterface(string name)
		{
			if (name == "_plugin" || name == "_overlayDefinitionBuilder")
				return this;

			return null;
		}

		/// <summary>
		/// Shared static instance, created once for the type.
		/// </summary>
		public static readonly _ExponentialMovingAverageTrendlineOverlayPlugin _defaultPlugin = new _ExponentialMovingAverageTrendlineOverlayPlugin();
	}
}
