/*
 * Lays out one funnel point as a rectangle for bar-style funnel charts. The point's y extent is
 * scaled so that the series' widest point fills the whole y axis value range, and every point is
 * centered on the middle of that range. The x extent is the category band. The corners are
 * converted to pixels, then the point adds itself to the plot's visual views and becomes visible.
 * A null or NaN domain, or a scaled extent that is not positive, hides the point instead.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _BarFunnelPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData>, IBarFunnelPointView where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition> where TData : class, ICartesianPointData
	{
		public _BarFunnelPointView(TOwnerView ownreView, TData data, int index) : base(ownreView, data, index)
		{
		}

		/// <summary>
		/// The width comes from the plot view, which must implement IBarCartesianPlotView, so every
		/// point of one plot uses the same width.
		/// </summary>
		protected override double _getBarWidth()
		{
			return As<IBarCartesianPlotView>(this._getPlotView())._barWidth();
		}

		public override IDataDomain _getYDomainValues()
		{
			var data = this._data;
			var groupView = this._getCartesianGroupView();
			// Starts from the group's y scale range for this point. For value point data, a
			// missing or NaN lower bound is filled with the y axis minimum, clamped at zero. An
			// axis starting at -10 gives 0, and one starting at 5 gives 5.
			var valueRange = groupView._getYScaleValue(this);
			if(As<ICartesianValuePointData>(data) != null && (valueRange.lowerY == null || Functions.isNaN(valueRange.lowerY)))
			{
				var yAxisView = groupView._yAxisView();
				valueRange.lowerY = Math.max(0, yAxisView._scaleModel._minimum);
			}

			return new _DataDomain(valueRange.lowerY, valueRange.upperY);
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			// The background shape is rebuilt before any early return, so a point that ends up
			// hidden still gets a fresh one.
			this._backgroundGraphicsShape = this._buildBackgroundGraphicsShape();
			var xDomain = this._getXDomainValues();
			var yDomain = this._getYDomainValues();
			double xRightValue;
			double yBottomValue;
			double yTopValue;
			// All four bounds must be present and numeric. Otherwise the point is hidden and keeps
			// the corners from its previous layout.
			if(xDomain._min != null && xDomain._max != null && yDomain._min != null && yDomain._max != null && !Functions.isNaN(xDomain._min) && !Functions.isNaN(xDomain._max) && !Functions.isNaN(yDomain._min) && !Functions.isNaN(yDomain._max))
			{
				var xLeftValue = _Utility._toNonNullNumber(xDomain._min);
				xRightValue = _Utility._toNonNullNumber(xDomain._max);
				// yTopValue takes the domain minimum and yBottomValue the maximum. Both are
				// replaced further down by values centered on the axis.
				yTopValue = _Utility._toNonNullNumber(yDomain._min);
				yBottomValue = _Utility._toNonNullNumber(yDomain._max);
				// The x position is set in the middle of the category band. For a band of 2..4
				// that is 3.
				this._setXPos(xLeftValue + (xRightValue - xLeftValue) / 2);
			}
			else
			{
				this._visible = false;
				return;
			}

			var groupView = this._getCartesianGroupView();
			var xAxisView = groupView._xAxisView();
			var yAxisView = groupView._yAxisView();
			// Finds the largest y span among the owner series' bar point views. That span sets the
			// scale factor, so the widest point fills the axis range.
			double maxYValue = 0;
			foreach (var pointView in this._owner._getCartesianPointViews())
			{
				if(As<IBarCartesianPointView>(pointView) != null)
				{
					var valueRange = As<IBarCartesianPointView>(pointView)._getYDomainValues();
					var max = _Utility._toNonNullNumber(valueRange._max);
					var min = _Utility._toNonNullNumber(valueRange._min);
					if(max - min > maxYValue)
					{
						maxYValue = max - min;
					}
				}
			}

			var yDataDomain = yAxisView._scaleModel._scale._valueRange();
			var yMaxValue = _Utility._toNonNullNumber(yDataDomain._max);
			var yMinValue = _Utility._toNonNullNumber(yDataDomain._min);
			// Example: an axis value range of 0..100 and a widest span of 50 give k = 2. A point
			// spanning 20 then gets a half-height of 20 and is laid out from 30 to 70 around
			// center 50. A widest span of zero leaves k at 1 rather than dividing by zero.
			var k = maxYValue != 0 ? (yMaxValue - yMinValue) / maxYValue : 1;
			var centerYDomain = (yMaxValue - yMinValue) * 0.5 + yMinValue;
			var yDifference = (yBottomValue - yTopValue) * 0.5 * k;
			// A half-height that is zero, negative or NaN hides the point.
			if(yDifference > 0)
			{
				var bottom = centerYDomain + yDifference;
				yTopValue = centerYDomain - yDifference;
				yBottomValue = bottom;
			}
			else
			{
				this._visible = false;
				return;
			}

			var xLeftValueInPixel = xAxisView._scaleModel._value(xDomain._min);
			var xRightValueInPixel = xAxisView._scaleModel._value(xDomain._max);
			var yBottomValueInPixel = yAxisView._scaleModel._value(yBottomValue);
			var yTopValueInPixel = yAxisView._scaleModel._value(yTopValue);
			var xLeftValueInPixelOffset = (double)xLeftValueInPixel;
			var xRightValueInPixelOffset = (double)xRightValueInPixel;
			var yBottomValueInPixelOffset = (double)yBottomValueInPixel;
			var yTopValueInPixelOffset = (double)yTopValueInPixel;
			// The x offset depends on the band's pixel width. The x and y offsets are added to
			// every corner.
			var xOffset = this._getXOffset(groupView, xRightValueInPixelOffset - xLeftValueInPixelOffset);
			var yOffset = this._getYOffset(groupView);
			// With swapped axes each corner's coordinates are exchanged. The top corners take the
			// larger data value and the bottom corners the smaller.
			var topLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(yBottomValueInPixelOffset + yOffset, xLeftValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xLeftValueInPixelOffset + xOffset, yBottomValueInPixelOffset + yOffset);
			var topRight = this._getSwapAxes() ? DrawingFactory.buildPoint(yBottomValueInPixelOffset + yOffset, xRightValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xRightValueInPixelOffset + xOffset, yBottomValueInPixelOffset + yOffset);
			var bottomLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(yTopValueInPixelOffset + yOffset, xLeftValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xLeftValueInPixelOffset + xOffset, yTopValueInPixelOffset + yOffset);
			var bottomRight = this._getSwapAxes() ? DrawingFactory.buildPoint(yTopValueInPixelOffset + yOffset, xRightValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xRightValueInPixelOffset + xOffset, yTopValueInPixelOffset + yOffset);
			this._topLeft = topLeft;
			this._topRight = topRight;
			// The neck corners equal the top corners, and the left and right corners share their y
			// values. The shape is therefore a rectangle, not a tapering segment.
			this._neckLeft = topLeft;
			this._neckRight = topRight;
			this._bottomLeft = bottomLeft;
			this._bottomRight = bottomRight;
			// The shape update and refresh run before the view joins the plot's visual views and
			// is marked visible.
			this._afterShapeChanged();
			this._refresh();
			groupView._getCartesianPlotView()._visualViews.push(this);
			this._visible = true;
		}
	}

}
