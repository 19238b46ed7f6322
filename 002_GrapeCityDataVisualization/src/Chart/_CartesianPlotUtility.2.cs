/*
 * Hands out one shared plot plugin instance for each of the area, bar, line, scatter and funnel
 * plot kinds, and tests whether a plot definition is a Cartesian plot of a given kind. Each
 * builder creates its plugin on the first call, caches it in a private static field, and returns
 * that same instance on every later call. The test methods first check the definition's interface
 * and only then compare its plot option type.
 */
#pragma warning disable 1591

namespace GrapeCity.DataVisualization.Chart
{
	using System.Runtime.CompilerServices;

	public class _CartesianPlotUtility
	{
		/// <summary>
		/// Synchronized on a static method locks the type, so concurrent first calls cannot each
		/// create a plugin and overwrite one another; all five builders share that one lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildAreaPlotPlugin()
		{
			if (_areaPlotPlugin == null)
			{
				_areaPlotPlugin = new _AreaCartesianPlotPlugin();
			}
			return _areaPlotPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildBarPlotPlugin()
		{
			if (_barPlotPlugin == null)
			{
				_barPlotPlugin = new _BarCartesianPlotPlugin();
			}
			return _barPlotPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildLinePlotPlugin()
		{
			if (_linePlotPlugin == null)
			{
				_linePlotPlugin = new _LineCartesianPlotPlugin();
			}
			return _linePlotPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildScatterPlotPlugin()
		{
			if (_scatterPlotPlugin == null)
			{
				_scatterPlotPlugin = new _ScatterCartesianPlotPlugin();
			}
			return _scatterPlotPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildFunnelPlotPlugin()
		{
			if (_funnelPlotPlugin == null)
			{
				_funnelPlotPlugin = new _FunnelPlotPlugin();
			}
			return _funnelPlotPlugin;
		}

		/// <summary>
		/// Definitions that are not ICartesianPlotDefinition always give false, even when their
		/// plot option type matches; the other three tests follow the same rule.
		/// </summary>
		public static bool _isAreaCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			return plotDefinition is ICartesianPlotDefinition ? plotDefinition._plotOption.type == _PlotTypeString.area : false;
		}

		public static bool _isBarCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			return plotDefinition is ICartesianPlotDefinition ? plotDefinition._plotOption.type == _PlotTypeString.bar : false;
		}


		public static bool _isLineCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			return plotDefinition is ICartesianPlotDefinition ? plotDefinition._plotOption.type == _PlotTypeString.line : false;
		}

		public static bool _isScatterCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			return plotDefinition is ICartesianPlotDefinition ? plotDefinition._plotOption.type == _PlotTypeString.scatter : false;
		}

		/// <summary>
		/// Each field stays null until its builder's first call and afterwards holds the instance
		/// that builder returns.
		/// </summary>
		private static IPlugin _areaPlotPlugin = null;
		private static IPlugin _barPlotPlugin = null;
		private static IPlugin _linePlotPlugin = null;
		private static IPlugin _scatterPlotPlugin = null;
		private static IPlugin _funnelPlotPlugin = null;
	}
}
