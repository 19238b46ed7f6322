/*
 * Creates a simple moving average trendline definition for bar, line, scatter and area Cartesian
 * plots. An ISimpleMovingAverageTrendlineOverlayOption reaches _TrendlineDefinition unchanged. A
 * generic IOverlayOption of type "simpleMovingAverageTrendline" is first rebuilt as
 * _SimpleMovingAverageTrendlineOverlayOption from its option() result and strict mode. Unsupported
 * plots, other option kinds and other type strings all give null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Cartesian;
using GrapeCity.DataVisualization.Chart.Drawing;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _SimpleMovingAverageTrendlineOverlayPlugin : IOverlayDefinitionBuilder
	{
		/// <summary>
		/// Single shared default; name, type and priority are set only by the constructor.
		/// </summary>
		public static readonly _SimpleMovingAverageTrendlineOverlayPlugin _defaultPlugin = new _SimpleMovingAverageTrendlineOverlayPlugin();
		public _SimpleMovingAverageTrendlineOverlayPlugin()
		{
			this.name = "simpleMovingAverageTrendline";
			this.type = "simpleMovingAverageTrendline";
			this.priority = 0; 
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// Any plot outside these four kinds skips both option branches.
			if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
			_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
			_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition)||
			_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
			{
				if (option is ISimpleMovingAverageTrendlineOverlayOption)
				{
					// Safe from null because the is-check above already matched.
					var olo = (option as ISimpleMovingAverageTrendlineOverlayOption);
					return new _TrendlineDefinition(plotDefinition, olo);
				}
				if (option is IOverlayOption)
				{
					var iop = (option as IOverlayOption);
					if (iop.type == "simpleMovingAverageTrendline")
					{
						// Strict mode stays null unless the option implements IOptionStrictMode.
						var strictMode = (iop is IOptionStrictMode ? ((IOptionStrictMode)iop)._strictMode : (bool?)null);
						return new _TrendlineDefinition(plotDefinition, new _SimpleMovingAverageTrendlineOverlayOption(option.option(), strictMode));
					}

				}
			}
			return null;
		}
		public string name { get; private set; }
		public string type { get; private set; }
		public double priority { get; private set; }

		public IQueryInterface queryInterface(string name)
		{
			// Only these two interface names resolve to this instance; others give null.
			if (name == "overlayDefinition" || name == "plugin")
				return this;
			return null;
		}
	}
}
