/*
 * Hands out shared plot plugin instances and classifies plot definitions by chart type. Each
 * builder creates its plugin the first time it is called and then returns that same object.
 * Builders are marked Synchronized, so concurrent first calls cannot create two instances. The
 * _is* predicates let callers pick the matching plugin for a cartesian definition.
 */
using GrapeCity.DataVisualization.Options;
using System.Runtime.CompilerServices;

namespace GrapeCity.DataVisualization.Chart
{
	public class _CartesianPlotUtility
	{
		/// <summary>
		/// Lazily created singletons; each stays null until its builder runs once and is then never
		/// replaced.
		/// </summary>
		private static IPlugin _areaPlugin;
		private static IPlugin _barPlugin;
		private static IPlugin _linePlugin;
		private static IPlugin _scatterPlugin;

		private static IPlugin _funnelPlugin;

		/// <summary>
		/// On a static method, Synchronized locks on the type, so all five builders share one lock
		/// and the null check and assignment happen as one step.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildAreaPlotPlugin()
		{
			if (_areaPlugin == null)
				_areaPlugin = new _AreaCartesianPlotPlugin();
			return _areaPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildBarPlotPlugin()
		{
			if (_barPlugin == null)
				_barPlugin = new _BarCartesianPlotPlugin();
			return _barPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildLinePlotPlugin()
		{
			if (_linePlugin == null)
				_linePlugin = new _LineCartesianPlotPlugin();
			return _linePlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildScatterPlotPlugin()
		{
			if (_scatterPlugin == null)
				_scatterPlugin = new _ScatterCartesianPlotPlugin();
			return _scatterPlugin;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IPlugin _buildFunnelPlotPlugin()
		{
			if (_funnelPlugin == null)
				_funnelPlugin = new _FunnelPlotPlugin();
			return _funnelPlugin;
		}

		/// <summary>
		/// Non-cartesian definitions return false without reading _plotOption; for cartesian ones
		/// the result depends only on the option's type.
		/// </summary>
		public static bool _isAreaCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			if (plotDefinition is ICartesianPlotDefinition)
			{
				return plotDefinition._plotOption.type == PlotTypes.AreaPlot;
			}
			else
				return false;
		}

		public static bool _isBarCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			if (plotDefinition is ICartesianPlotDefinition)
			{
				return plotDefinition._plotOption.type == PlotTypes.Bar;
			}
			else
				return false;
		}

		public static bool _isLineCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			if (plotDefinition is ICartesianPlotDefinition)
			{
				return plotDefinition._plotOption.type == PlotTypes.Line;
			}
			else
				return false;
		}

		public static bool _isScatterCartesianPlotDefinition(IPlotDefinition plotDefinition)
		{
			if (plotDefinition is ICartesianPlotDefinition)
			{
				return plotDefinition._plotOption.type == PlotTypes.Scatter;
			}
			else
				return false;
		}
	}
}
