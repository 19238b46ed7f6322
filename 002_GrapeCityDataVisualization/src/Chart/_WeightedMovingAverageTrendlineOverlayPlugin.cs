/*
 * Plugin that builds weighted moving average trendline overlays, but only for bar, line, scatter
 * or area cartesian plot definitions. A typed trendline option is used directly. A generic overlay
 * option whose type is "weightedMovingAverageTrendline" is rebuilt into a typed option from its
 * raw option values and its strict mode. Everything else yields null.
 */
namespace GrapeCity.DataVisualization.Chart {
	using GrapeCity.DataVisualization.Options;
	using GrapeCity.DataVisualization.String;
	using GrapeCity.DataVisualization.TypeScript;
	using GrapeCity.DataVisualization;

	public class _WeightedMovingAverageTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IQueryInterface, IPlugin {
		public _WeightedMovingAverageTrendlineOverlayPlugin() {
			this.name= "";
			this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
			this.priority = 0;
		}
		/// <summary>
		/// Shared instance whose name, type and priority are set once in the constructor and cannot
		/// be changed through the private setters.
		/// </summary>
		public static readonly _WeightedMovingAverageTrendlineOverlayPlugin _defaultPlugin = new _WeightedMovingAverageTrendlineOverlayPlugin();
		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, Options.IOption option, Options.IConfigPluginOption pluginOption) {
			// The plot kind is checked first, so any other plot definition yields null even when
			// the option matches.
			if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition) ||
				_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition)) {

				// This check runs before the generic overlay case, so a typed option is passed
				// through without being rebuilt.
				if (option is Options.IWeightedMovingAverageTrendlineOverlayOption) {
					var opt = (Options.IWeightedMovingAverageTrendlineOverlayOption)option;
					return new _TrendlineDefinition(plotDefinition, opt);

				} else if (option is Options.IOverlayOption) {
					var opt = ((Options.IOverlayOption)option);
					// The match is case-sensitive, and an overlay option with any other type falls
					// through to null.
					if (opt.type == "weightedMovingAverageTrendline") {
						return new _TrendlineDefinition(
							plotDefinition,
							new Options._WeightedMovingAverageTrendlineOverlayOption(
								option.option(),
								opt is IOptionStrictMode ? ((IOptionStrictMode)opt)._strictMode : (bool?)null
							));
					}
				}
			}
			return null;
		}
		string _name;
		public string name {
			get {
				return this._name;
			}
			private set {
				this._name = value;
			}
		}
		string _type;
		public string type {
			get {
				return this._type;
			}
			private set {
				this._type = value;
			}
		}
		double _priority;
		public double priority {
			get {
				return this._priority;
			}
			private set {
				this._priority = value;
			}
		}
		public IQueryInterface queryInterface(string name) {
			// Only these two names return this plugin; other names return null.
			if (name == "IOverlayDefinitionBuilder" ||
				name == "IPlugin"
			) {
				return this;
			}

			return null;
		}
	}
}
