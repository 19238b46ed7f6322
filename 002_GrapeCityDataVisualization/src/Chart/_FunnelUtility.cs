/*
 * Decides whether a plot's bar options describe a funnel. It resolves the funnel type and the top
 * and bottom widths from plot-level options, falling back to the global ones. _isFunnel calls the
 * other three methods. The width helpers repeat the resolution that _BarCartesianSeriesView uses,
 * but without caching.
 */
using static GrapeCity.DataVisualization.TypeScript.Functions;
namespace GrapeCity.DataVisualization.Chart
{
	public class _FunnelUtility
	{
		/// <summary>
		/// Only the default axis mode, which is also assumed when plotConfigOption is null, can be
		/// a funnel. With the default funnel type the plot is a funnel only if the top and bottom
		/// widths differ, e.g. topWidth 0.2 and bottomWidth 0.8. With neither set, both resolve
		/// from the same width and the answer is false. EqualBar, Bar and Pyramid always count; any
		/// other funnel type or axis mode gives false.
		/// </summary>
		public static bool _isFunnel(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
		{
			GrapeCity.DataVisualization.Options.AxisMode axisMode = plotConfigOption == null ? (GrapeCity.DataVisualization.Options.AxisMode)0 : plotConfigOption.axisMode;
			if (axisMode == default(GrapeCity.DataVisualization.Options.AxisMode))
			{
				GrapeCity.DataVisualization.Options.FunnelType funnelType = _FunnelUtility._calculateFunnelType(configOption, plotConfigOption);
				if ((funnelType == default(GrapeCity.DataVisualization.Options.FunnelType)) && (_FunnelUtility._getBottomWidth(configOption, plotConfigOption) != _FunnelUtility._getTopWidth(configOption, plotConfigOption)))
				{
					return true;
				}
				if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.EqualBar)
				{
					return true;
				}
				if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.Bar)
				{
					return true;
				}
				if (funnelType == GrapeCity.DataVisualization.Options.FunnelType.Pyramid)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// configOption is dereferenced directly, so it must not be null. The plot's funnelType
		/// wins over the global one; when neither is set, the enum's default value is returned.
		/// </summary>
		public static GrapeCity.DataVisualization.Options.FunnelType _calculateFunnelType(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
		{
			GrapeCity.DataVisualization.Options.IBarOption barOption = configOption.bar;
			GrapeCity.DataVisualization.Options.IPlotBarOption plotBarOption = plotConfigOption != null ? plotConfigOption.bar : null;
			GrapeCity.DataVisualization.Options.FunnelType? funnelType = default(GrapeCity.DataVisualization.Options.FunnelType?);
			funnelType = plotBarOption == null ? default(GrapeCity.DataVisualization.Options.FunnelType?) : plotBarOption.funnelType;
			if (!funnelType.HasValue && barOption != null)
			{
				funnelType = barOption.funnelType;
			}
			if (!funnelType.HasValue)
			{
				funnelType = default(GrapeCity.DataVisualization.Options.FunnelType);
			}
			return funnelType.Value;
		}

		/// <summary>
		/// Order is plot topWidth, global topWidth, plot width, then global width. An unset or NaN
		/// value gives 40, unclamped; anything else is clamped to 0..1, so 2 becomes 1.
		/// </summary>
		private static double _getTopWidth(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
		{
			GrapeCity.DataVisualization.Options.IBarOption barOption = configOption.bar;
			GrapeCity.DataVisualization.Options.IPlotBarOption plotBarOption = plotConfigOption != null ? plotConfigOption.bar : null;
			double? width = default(double?);
			width = plotBarOption == null ? default(double?) : plotBarOption.topWidth;
			if (!width.HasValue && barOption != null)
			{
				width = barOption.topWidth;
			}
			if (!width.HasValue && plotBarOption != null)
			{
				width = plotBarOption.width;
			}
			if (!width.HasValue && barOption != null)
			{
				width = barOption.width;
			}
			if (!width.HasValue || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(width))
			{
				width = 40;
			}
			else
			{
				double? _width = width;
				double _1 = 1;
				if (_width > _1 == true)
				{
					width = 1;
				}
				_width = width;
				double _2 = 0;
				if (_width < _2 == true)
				{
					width = 0;
				}
			}
			return width.Value;
		}

		/// <summary>
		/// Same chain as _getTopWidth but with bottomWidth. Only the first two steps differ, so the
		/// two results can differ only when a top or bottom width is set.
		/// </summary>
		private static double _getBottomWidth(GrapeCity.DataVisualization.Options.IConfigOption configOption, GrapeCity.DataVisualization.Options.IPlotConfigOption plotConfigOption)
		{
			GrapeCity.DataVisualization.Options.IBarOption barOption = configOption.bar;
			GrapeCity.DataVisualization.Options.IPlotBarOption plotBarOption = plotConfigOption != null ? plotConfigOption.bar : null;
			double? width = default(double?);
			width = plotBarOption == null ? default(double?) : plotBarOption.bottomWidth;
			if (!width.HasValue && barOption != null)
			{
				width = barOption.bottomWidth;
			}
			if (!width.HasValue && plotBarOption != null)
			{
				width = plotBarOption.width;
			}
			if (!width.HasValue && barOption != null)
			{
				width = barOption.width;
			}
			if (!width.HasValue || GrapeCity.DataVisualization.TypeScript.Functions.isNaN(width))
			{
				width = 40;
			}
			else
			{
				double? _width = width;
				double _3 = 1;
				if (_width > _3 == true)
				{
					width = 1;
				}
				_width = width;
				double _4 = 0;
				if (_width < _4 == true)
				{
					width = 0;
				}
			}
			return width.Value;
		}
	}
}
