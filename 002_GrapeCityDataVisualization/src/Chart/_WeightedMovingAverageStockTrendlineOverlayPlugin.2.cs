/*
 * Builds weighted moving average trendline overlays for candlestick and HLOC plots only. It
 * accepts a typed weighted moving average option, or a generic overlay option whose type string
 * matches, which it rewraps into the typed option; any other option gives null. queryInterface
 * answers to two names.
 */
using System.Text.Json;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _WeightedMovingAverageStockTrendlineOverlayPlugin : IOverlayDefinitionBuilder
	{
		/// <summary>
		/// Shared instance; the plugin keeps no per-call state beyond its three fixed properties.
		/// </summary>
		public static readonly _WeightedMovingAverageStockTrendlineOverlayPlugin _defaultPlugin =
			new _WeightedMovingAverageStockTrendlineOverlayPlugin();

		private string _name;
		private string _type;
		private double _priority;
		public string name
		{
			get => _name;
			private set => _name = value;
		}

		public string type
		{
			get => _type;
			private set => _type = value;
		}

		public double priority
		{
			get => _priority;
			private set => _priority = value;
		}

		public _WeightedMovingAverageStockTrendlineOverlayPlugin()
		{
			name = "weightedMovingAverageTrendlineOverlay";
			priority = -120;
			type = "weightedMovingAverageTrendlineOverlay";
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option,
			IConfigPluginOption pluginOption)
		{
			// Any other plot kind gets no overlay, whatever the option.
			if (plotDefinition is not ICandlestickPlotDefinition && plotDefinition is not IHlocPlotDefinition)
			{
				return null;
			}

			if (option is IWeightedMovingAverageTrendlineOverlayOption candlestickOption)
			{
				return new _StockTrendlineOverlayDefinition(plotDefinition, candlestickOption);
			}

			if (option is IOverlayOption overlayOption && overlayOption.type == "weightedMovingAverageTrendlineOverlay")
			{
				// The raw option is rewrapped together with the overlay's strict mode flag when
				// the overlay carries one; otherwise strict mode is passed as null.
				return new _StockTrendlineOverlayDefinition(plotDefinition,
					new _WeightedMovingAverageTrendlineOverlayOption(option.option(),
						overlayOption is IOptionStrictMode mode ? mode._strictMode : null));
			}

			return null;
		}

		public IQueryInterface queryInterface(string name)
		{
			if (name == "weightedMovingAverageTrendlineOverlay" || name == "wmaTrendline")
			{
				return this;
			}

			return null;
		}
	}
}
