/*
 * Lays out an area series group: it finds the y value the areas fill toward, wraps it in a
 * baseline, then runs the inherited series layout. The baseline is rebuilt on every layout, so
 * _getBaseLine returns null until the first layout.
 */
namespace GrapeCity.DataVisualization.Chart
{
	public class _AreaCartesianGroupView<TOwnerView> : _BaseCartesianGroupView<TOwnerView, IAreaCartesianSeriesView>, IAreaCartesianGroupView
		where TOwnerView : ICartesianPlotView
	{
		private IBaseLine _baseLine;

		public _AreaCartesianGroupView(TOwnerView ownerView, ICartesianGroupData dataModel)
			: base(ownerView, dataModel)
		{
			this._baseLine = null;
		}

		public IBaseLine _getBaseLine()
		{
			return this._baseLine;
		}

		protected override IAreaCartesianSeriesView _createCartesianSeriesView(ICartesianSeriesData data, int index)
		{
			return new _AreaCartesianSeriesView(this, data);
		}

		public double _yOrigin()
		{
			var yOrigin1 = 0.0;
			var xAxisDef = this._xAxisView()._getDefinition();

			var yAxis = this._yAxisView();

			var origin = xAxisDef._option.origin;

			// Uses the x axis origin only when it is set and lies inside the y scale bounds, where
			// a missing bound counts as 0. Otherwise an all-negative scale (max -10) gives -10, an
			// all-positive scale (min 5) gives 5, and anything else gives 0.
			if (origin == null || origin < (yAxis._scaleModel._minimum ?? 0.0) || origin > (yAxis._scaleModel._maximum ?? 0.0))
			{
				if(yAxis._scaleModel._maximum != null && yAxis._scaleModel._maximum < 0)
				{
					yOrigin1 = yAxis._scaleModel._maximum.Value;
				}
				else if (yAxis._scaleModel._minimum != null && yAxis._scaleModel._minimum > 0)
				{
					yOrigin1 = yAxis._scaleModel._minimum.Value;
				}
			}
			else
			{
				yOrigin1 = origin.Value;
			}

			return yOrigin1;
		}

		protected override void _layoutSeriesViews(IRender render, IRectangle rectangle, IRenderContext context)
		{

			var valueRange = this._yAxisView()._scaleModel._scale._valueRange();

			var yOrigin = this._yOrigin();

			// Keeps the baseline from sitting below the visible range: a range minimum of 10 with
			// an origin of 0 gives 10.
			var basicYOrigin = TypeScript.Math.max(new double?[] { valueRange._min, yOrigin });

			if (this._getAxisMode() == CartesianAxisMode.yAxisLocateAtBottom)
			{
				basicYOrigin = valueRange._min.Value;
			}

			// The baseline must be assigned before the base layout so the series views see the
			// current baseline.
			this._baseLine = new _BaseLine(this, basicYOrigin);
			base._layoutSeriesViews(render, rectangle, context);
		}
	}
}
