using System;
using GrapeCity.DataVisualization.Infrastructure;
using GrapeCity.DataVisualization.TypeScript;
using DotNetProxy;
using DotNetProxy.Internal;
using TypeDef.DataVisualization.Infrastructure;
#if NodeRuntime
using PlotOption = global::Object;
#else
using Scale = GrapeCity.DataVisualization.Options.IStringNumberDateTimeAutoOption;
using GrapeCity.DataVisualization.Options;
#endif
#region module GrapeCity.DataVisualization.Chart
using PlotType = System.String;
using TextAlignment = System.String;
using TextAnchor = System.String;
using TextBaseline = System.String;
using TextPosition = System.String;
using PieSeriesOption_radius = GrapeCity.DataVisualization.Chart.DefaultSeriesRadiusStringOrNumberOption;
namespace GrapeCity.DataVisualization.Chart
{
	public class _BarPolygonalCartesianPointDataLabelView<TPointView, TOption> : _BarRadialCartesianPointDataLabelView<TPointView, TOption>
		where TPointView : class, IBarRadialCartesianPointView
		where TOption : class, IPlotConfigTextOption
	{
		public _BarPolygonalCartesianPointDataLabelView(TPointView pointView, IDataLabelContent content, TOption option) : base(pointView, content, option)
		{
		}
		protected override double? _calculateRadius(IRadialAxisView axisY, double sweep)
		{
			if ((axisY == null))
			{
				return null;
			}
			var startAngle = axisY._startAngle();
			var endAngle = startAngle + axisY._sweep;
			if (sweep < startAngle || sweep > endAngle)
			{
				return null;
			}
			var ticks = axisY._scaleModel._ticks();
			var invalidTickIndex = ticks.Count - 1;
			var validTicksIndex = 0;
			var value = double.NaN;
			for (var i = 0; i < ticks.Count; i += 1)
			{
				var tick = ticks.get(i);
				value = axisY._scaleModel._value(tick).Value;
				if (value > sweep)
				{
					invalidTickIndex = i;
					break;
				}
				validTicksIndex = i;
			}
			value = axisY._scaleModel._value(ticks.get(invalidTickIndex)).Value;
			var v1 = value;
			value = axisY._scaleModel._value(ticks.get(validTicksIndex)).Value;
			var v2 = value;
			var diff = v1 - v2;
			return Math.cos(diff / 2) / Math.cos(Math.abs(v1 - sweep - diff / 2)) * axisY._radius;
		}
	}

}
#endregion
