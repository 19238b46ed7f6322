/*
 * Turns an overlay option into a logarithmic trendline definition, but only for bar, line, scatter
 * or area Cartesian plots. An ILogarithmicTrendlineOverlayOption goes straight to
 * _TrendlineDefinition. A generic IOverlayOption typed "logarithmicTrendline" is rewrapped first,
 * and anything else gives null.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LogarithmicTrendlineOverlayPlugin : IOverlayDefinitionBuilder, IPlugin
	{
		public static readonly _LogarithmicTrendlineOverlayPlugin _defaultPlugin = new _LogarithmicTrendlineOverlayPlugin();
		public _LogarithmicTrendlineOverlayPlugin()
		{
			this.name = "logarithmicTrendline";
			// The type comes from the plugin type constant of
			// _BuildInOverlayDefinitionBuilderCollection, not from the name string.
			this.type = _BuildInOverlayDefinitionBuilderCollection._pluginType;
			this.priority = 0; 
		}

		public IOverlayDefinition _buildOverlayDefinition(IPlotDefinition plotDefinition, IOption option, IConfigPluginOption pluginOption)
		{
			// The plot kind is tested first, so a matching option on any other plot still returns
			// null.
			if (_CartesianPlotUtility._isBarCartesianPlotDefinition(plotDefinition) ||
			_CartesianPlotUtility._isLineCartesianPlotDefinition(plotDefinition) ||
			_CartesianPlotUtility._isScatterCartesianPlotDefinition(plotDefinition)||
			_CartesianPlotUtility._isAreaCartesianPlotDefinition(plotDefinition))
			{
				if (option is ILogarithmicTrendlineOverlayOption)
				{
					var olo = (ILogarithmicTrendlineOverlayOption)option;
					return new _TrendlineDefinition(plotDefinition, olo);
				}
				if (option is IOverlayOption)
				{
					var iop = (option as IOverlayOption);
					if (iop.type == "logarithmicTrendline")
					{
						// Strict mode carries over only if the option implements
						// IOptionStrictMode; otherwise null is passed.
						var strictMode = (iop is IOptionStrictMode ? ((IOptionStrictMode)iop)._strictMode : (bool?)null);
						return new _TrendlineDefinition(plotDefinition, new _LogarithmicTrendlineOverlayOption(option.option(), strictMode));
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
			// Both names resolve to this same instance.
			if (name == "overlayDefinition" || name == "plugin")
				return this;
			return null;
		}
	}
}
