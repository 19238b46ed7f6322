/*
 * Lays out and draws a reference band on a radial chart as a donut sector around the plot centre,
 * with radii from the horizontal scale and angles from the vertical scale. _layoutContent maps the
 * band's start and end through one axis, fills the other dimension from the other axis's minimum
 * and maximum, and stores a _DonutGraphicsShape that _drawView then draws.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
	public class _ReferenceBandRadialCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		: _BaseReferenceBandCartesianOverlayItemView<TOption, TDefinition, TOwnerView>
		where TOption : class, IReferenceBandOverlayOption
		where TDefinition : class, IOverlayDefinition
		where TOwnerView : class, IReferenceBandCartesianOverlayView, IWithDefinition<TDefinition>, IWithOption<TOption>
	{
		/// <summary>
		/// Null until a layout yields a non-zero sweep; _drawView skips drawing while it is null.
		/// </summary>
		IDonutGraphicsShape _contentShape;
		public _ReferenceBandRadialCartesianOverlayItemView(TOwnerView overlayView, ICartesianOverlayGroupView overlayGroupView)
			: base(overlayView, overlayGroupView)
		{
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			var start = _owner._start();
			var end = _owner._end();
			if (float.IsNaN((float)start) || float.IsNaN((float)end))
				return;

			// These stay 0 when a scale lookup returns null, which gives a zero sweep and no new
			// shape.
			var innerRadius = 0.0;
			var outerRadius = 0.0;
			var startAngle = 0.0;
			var endAngle = 0.0;

			var groupview = _overlayGroupView._getCartesianGroupView();

			var option = this._getOption();
			var axisXView = groupview._horizontalAxisView();
			var axisYView = groupview._verticalAxisView();

			// Each branch sets two radii and two angles; which pair comes from the band's start
			// and end depends on option.axis and whether axes are swapped.
			if (option.axis == AxisType.X)
			{
				if (_isSwapedAxes())
				{
					var cy1 = axisYView._scaleModel._value(start);
					var cy2 = axisYView._scaleModel._value(end);
					var cx1 = axisXView._scaleModel._value(axisXView._scaleModel._minimum);
					var cx2 = axisXView._scaleModel._value(axisXView._scaleModel._maximum);
					if (cy1 != null && cy2 != null && cx1 != null && cx2 != null)
					{
						startAngle = (double)cy1;
						endAngle = (double)cy2;
						innerRadius = (double)cx2;
						outerRadius = (double)cx1;
					}
				}
				else
				{
					var cx1 = axisXView._scaleModel._value(start);
					var cx2 = axisXView._scaleModel._value(end);
					var cy1 = axisYView._scaleModel._value(axisYView._scaleModel._minimum);
					var cy2 = axisYView._scaleModel._value(axisYView._scaleModel._maximum);
					if (cx1 != null && cx2 != null && cy1 != null && cy2 != null)
					{
						outerRadius = (double)cx2;
						innerRadius = (double)cx1;
						startAngle = (double)cy1;
						endAngle = (double)cy2;
					}
				}
			}
			else
			{
				// With swapped axes a Y band becomes a full ring: the angles span 0 to
				// _Utility._PI2 and only the radii come from start and end.
				if (_isSwapedAxes())
				{
					var cx1 = axisXView._scaleModel._value(start);
					var cx2 = axisXView._scaleModel._value(end);
					if (cx1 != null && cx2 != null)
					{
						startAngle = 0;
						endAngle = _Utility._PI2;
						innerRadius = (double)cx2;
						outerRadius = (double)cx1;
					}
				}
				else
				{
					var cy1 = axisYView._scaleModel._value(start);
					var cy2 = axisYView._scaleModel._value(end);
					var cx1 = axisXView._scaleModel._value(axisXView._scaleModel._minimum);
					var cx2 = axisXView._scaleModel._value(axisXView._scaleModel._maximum);
					if (cy1 != null && cy2 != null && cx1 != null && cx2 != null)
					{
						outerRadius = (double)cx2;
						innerRadius = (double)cx1;
						startAngle = (double)cy1;
						endAngle = (double)cy2;
					}
				}
			}

			var center = _owner._getCartesianPlotView()._getCenter();
			// The sweep is passed as a non-negative size, so it starts from the smaller angle.
			var angle = Math.abs(endAngle - startAngle);
			// A zero sweep, including the all-zero case from failed lookups, builds no shape.
			if (angle != 0)
			{
				// Radii are ordered here with max and min, so the branches may assign inner and
				// outer either way round.
				_contentShape = new _DonutGraphicsShape(center.x, center.y, Math.max(innerRadius, outerRadius), Math.min(innerRadius, outerRadius),
					Math.min(startAngle, endAngle), angle, this._buildStyle(), null, null);
			}
		}

		/// <summary>
		/// Draws the donut from the last layout that produced one.
		/// </summary>
		protected override void _drawView(IRender render, IRenderContext context)
		{
			if (this._contentShape == null) return;
			this._contentShape._draw(render);
		}
	}
}
