/*
 * Builds one donut-sector view per ordinal data tick for a vertical axis drawn around the center
 * point (_cx, _cy). _createCategoryValueViews sizes each sector from the scale range and attaches
 * the point views that belong to its tick. _layoutCategoryValueView later rebuilds the sector
 * shapes for those stored views from the scale model. The axis identity comes from its position
 * among the owner's vertical axes.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Chart.CoordinateSystem;
using GrapeCity.DataVisualization.Chart.CoordinateSystem.Axis;
using GrapeCity.DataVisualization.Chart.CoordinateSystem.Axis.Scale;
using GrapeCity.DataVisualization.Chart.PlotView;
using GrapeCity.DataVisualization.Chart.Complex;
using GrapeCity.DataVisualization.Chart.Complex.Plots;
using StringAnchor = GrapeCity.DataVisualization.Chart.PlotView.StringAnchor;
using GrapeCity.DataVisualization.Chart.PlotView.PointArrange;
using GrapeCity.DataVisualization.Chart.Drawing;
using GrapeCity.DataVisualization.Chart.Style;
using DrawingFactory = GrapeCity.DataVisualization.Chart.Drawing.Factory;
using GrapeCity.DataVisualization.Chart.Style.Laying;
using GrapeCity.DataVisualization.Chart.Style.Series;
using GrapeCity.DataVisualization.Chart.Style.Dynamic;
using GrapeCity.DataVisualization.Chart.Components.Common;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Chart.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _VerticalPolygonalAxisView : _PolygonalAxisView
	{
		public _VerticalPolygonalAxisView(ICoordinateSystemView coordinateSystemView, IAxisDefinition definition)
			: base(coordinateSystemView, definition)
		{
		}

		/// <summary>
		/// For a cartesian owner, the identity is a hash of the type name joined with this axis's
		/// index in the owner's vertical axis list, so axes at different indices get different
		/// content; any other owner uses the base identity.
		/// </summary>
		protected override string _createIdentityContent()
		{
			if (_owner is ICartesianCoordinateSystemView)
			{
				var axisIndex = (_owner as ICartesianCoordinateSystemView)._getVerticalAxisViews().indexOf(this).toString();
				return _Utility._hashCode($"_VerticalPolygonalAxisView" + axisIndex);
			}

			return base._createIdentityContent();
		}

		protected override List<ICategoryValueView> _createCategoryValueViews(IOrdinalAxisScale scale)
		{
			var result = new List<ICategoryValueView>();

			// The sweep is split by the nice range. If that range is zero or negative, the tick
			// count is used instead, and with no ticks the list is returned empty. Example: sweep
			// 360 over niceMin 0 and niceMax 4 gives tickSweep 90.
			double total = scale.niceMax() - scale.niceMin();
			if (total <= 0)
			{
				if (scale._dataTicks().Count > 0)
				{
					total = scale._dataTicks().Count;
				}
				else
				{
					return result;
				}
			}

			var tickSweep = _sweep / total;

			double outerRadius = _radius;

			// _innerRadius is treated as a fraction of _radius, so 0.5 with a radius of 100 gives
			// an inner radius of 50.
			double innerRadius = _innerRadius * _radius;

			foreach (var tick in scale._dataTicks())
			{
				var pos = scale.value(tick);
				if (pos != null && !double.IsNaN(pos.Value))
				{
					// Each sector is centered on the tick's position: with a position of 180 and
					// tickSweep 90, it starts at 135.
					double start = pos.Value - tickSweep / 2;

					var type = _itemValue(tick);

					List<IPointView> pointViews = new List<IPointView>();
					IPlotView[] plotViews = null;
					plotViews = _getCoordinateSystemView()._getPlotViews();
					if (plotViews != null && plotViews.Length > 0)
					{
						foreach (var plotView in plotViews)
						{
							// Walks every point view of every plot and keeps only cartesian ones
							// whose group reports an x-scale value equal to this tick. All other
							// point views are skipped.
							plotView._traversePointView<ITraverseContext>((pointView, _) =>
							{
								if (pointView is ICartesianPointView)
								{
									var cartesianPointView = pointView as ICartesianPointView;

									var categoryIndex = cartesianPointView._getCartesianSeriesView()._getCartesianGroupView()._getXScaleValue(cartesianPointView);
									if (categoryIndex == tick)
									{
										pointViews.Add(pointView);
									}
								}
							}, null);
						}
					}

					var shape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), outerRadius, innerRadius, start, tickSweep);
					var categoryView = new _VerticalRadialCategoryValueView(
							type,
							this,
							pointViews,
							shape,
							pos.Value
						);
					categoryView._setTick(tick);
					result.push(categoryView);
				}
			}

			return result;
		}

		protected override void _layoutCategoryValueView()
		{
			if (this.___categoryValueViews == null || this.___categoryValueViews.Count <= 0)
			{
				return;
			}

			IAxisScaleModel scaleModel = _scaleModel;

			// Here the sweep is divided by the number of stored views, not by the scale range. The
			// two sizes match only when that range equals the view count.
			double tickSweep = _sweep / this.___categoryValueViews.Count;

			double outerRadius = _radius;

			double innerRadius = _innerRadius * _radius;

			foreach (var view in this.___categoryValueViews)
			{
				double? pos = scaleModel._value(view._getTick());
				// A view whose tick now maps to null or NaN is not laid out again and keeps its
				// earlier shape.
				if (pos != null && !double.IsNaN(pos.Value))
				{
					double start = pos.Value - tickSweep / 2;
					var shape = new _DonutShape(DrawingFactory.buildPoint(_cx, _cy), outerRadius, innerRadius, start, tickSweep);
					view._layout(shape);
				}
			}
		}
	}
}
