/*
 * Lays out one funnel point as a segment that joins its neighbours into a tapering funnel. The
 * right edge spans this point's own y extent, and the left edge spans the extent of the point
 * listed before it. Both edges are centered on the middle of the y axis, and unlike the bar
 * variant the extents are not rescaled. Invalid domains hide the point, and a zero extent keeps it
 * visible without a new layout. On success the point joins the plot's visual views.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{

	public class _EqualBarFunnelCartesianPointView<TDefinition, TOwnerView, TData> : _FunnelPointView<TDefinition, TOwnerView, TData> where TDefinition : class, ICartesianPlotDefinition where TOwnerView : class, IBarCartesianSeriesView, IWithDefinition<TDefinition> where TData : class, ICartesianPointData
	{
		public _EqualBarFunnelCartesianPointView(TOwnerView ownreView, TData data, int index) : base(ownreView, data, index)
		{
		}

		protected override double _getBarWidth()
		{
			return As<IBarCartesianPlotView>(this._getPlotView())._barWidth();
		}

		protected override void _layoutContent(IRender render, IRenderContext context)
		{
			this._backgroundGraphicsShape = this._buildBackgroundGraphicsShape();
			// The walk stops at this view, so the variable holds the view listed just before it.
			// It is null when this view is first or when the preceding view is not a bar point
			// view.
			IBarCartesianPointView barCartesianPointView = null;
			var pointViews = this._getCartesianPlotView()._getCartesianPointViews();
			foreach (var pointView in pointViews)
			{
				if(pointView == this)
				{
					break;
				}

				barCartesianPointView = As<IBarCartesianPointView>(pointView);
			}

			var xDomain = this._getXDomainValues();
			var yDomain = this._getYDomainValues();
			ICartesianGroupView groupView;
			IAxisView xAxisView;
			IAxisView yAxisView;
			double centerYDomain;
			double yBottomValue;
			double yTopValue;
			if(xDomain._min != null && xDomain._max != null && yDomain._min != null && yDomain._max != null && !Functions.isNaN(xDomain._min) && !Functions.isNaN(xDomain._max) && !Functions.isNaN(yDomain._min) && !Functions.isNaN(yDomain._max))
			{
				var xLeftValue = _Utility._toNonNullNumber(xDomain._min);
				var xRightValue = _Utility._toNonNullNumber(xDomain._max);
				this._setXPos(xLeftValue + (xRightValue - xLeftValue) / 2);
				groupView = this._getCartesianGroupView();
				xAxisView = groupView._xAxisView();
				yAxisView = groupView._yAxisView();
				// The center uses the scale model's minimum and maximum: 0 and 100 give 50.
				var yMaxValue = _Utility._toNonNullNumber(yAxisView._scaleModel._maximum);
				var yMinValue = _Utility._toNonNullNumber(yAxisView._scaleModel._minimum);
				var yBottomDomainValue = _Utility._toNonNullNumber(yDomain._max);
				var yTopDomainValue = _Utility._toNonNullNumber(yDomain._min);
				centerYDomain = (yMaxValue - yMinValue) * 0.5 + yMinValue;
				var yDifference = (yBottomDomainValue - yTopDomainValue) * 0.5;
				// A zero extent leaves the point visible but returns before the corners are
				// rebuilt. A negative or NaN extent hides it.
				if(!(yDifference > 0))
				{
					this._visible = yDifference == 0;
					return;
				}

				// Example: center 50 and half-extent 20 give a right edge running from 30 to 70.
				yBottomValue = centerYDomain + yDifference;
				yTopValue = centerYDomain - yDifference;
			}
			else
			{
				this._visible = false;
				return;
			}

			var yBottomValueInPixel = (double)yAxisView._scaleModel._value(yBottomValue);
			var yTopValueInPixel = (double)yAxisView._scaleModel._value(yTopValue);
			var yBottomLeftValueInPixel = yBottomValueInPixel;
			var yTopLeftValueInPixel = yTopValueInPixel;
			// A visible predecessor sets the left edge to its own extent around the same center. A
			// span of 60 gives 20 to 80, so the segment narrows from 60 to 40. Otherwise the left
			// edge matches the right edge and the shape is a rectangle.
			if(barCartesianPointView != null && barCartesianPointView._isVisible())
			{
				var yDomain1 = barCartesianPointView._getYDomainValues();
				var max = _Utility._toNonNullNumber(yDomain1._max);
				var min = _Utility._toNonNullNumber(yDomain1._min);
				var max1 = centerYDomain + (max - min) * 0.5;
				var min1 = centerYDomain - (max - min) * 0.5;
				var yAxisInPixel1 = yAxisView._scaleModel._value(max1);
				var yAxisInPixel2 = yAxisView._scaleModel._value(min1);
				yBottomLeftValueInPixel = _Utility._toNonNullNumber(yAxisInPixel1);
				yTopLeftValueInPixel = _Utility._toNonNullNumber(yAxisInPixel2);
			}

			var xRightValueInPixelOffset = (double)xAxisView._scaleModel._value(xDomain._max);
			var xLeftValueInPixelOffset = (double)xAxisView._scaleModel._value(xDomain._min);
			// The x offset is derived from the band's pixel width and applied to all four corners.
			var xOffset = this._getXOffset(groupView, xRightValueInPixelOffset - xLeftValueInPixelOffset);
			var yOffset = this._getYOffset(groupView);
			// Swapped axes exchange each corner's coordinates. The left corners use the
			// predecessor's edge and the right corners use this point's edge.
			var topLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(yBottomLeftValueInPixel + yOffset, xLeftValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xLeftValueInPixelOffset + xOffset, yBottomLeftValueInPixel + yOffset);
			var topRight = this._getSwapAxes() ? DrawingFactory.buildPoint(yBottomValueInPixel + yOffset, xRightValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xRightValueInPixelOffset + xOffset, yBottomValueInPixel + yOffset);
			var bottomLeft = this._getSwapAxes() ? DrawingFactory.buildPoint(yTopLeftValueInPixel + yOffset, xLeftValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xLeftValueInPixelOffset + xOffset, yTopLeftValueInPixel + yOffset);
			var bottomRight = this._getSwapAxes() ? DrawingFactory.buildPoint(yTopValueInPixel + yOffset, xRightValueInPixelOffset + xOffset) : DrawingFactory.buildPoint(xRightValueInPixelOffset + xOffset, yTopValueInPixel + yOffset);
			this._topLeft = topLeft;
			this._topRight = topRight;
			// The neck corners equal the top corners, so the segment has no separate neck.
			this._neckLeft = topLeft;
			this._neckRight = topRight;
			this._bottomLeft = bottomLeft;
			this._bottomRight = bottomRight;
			this._afterShapeChanged();
			this._refresh();
			groupView._getCartesianPlotView()._visualViews.push(this);
			this._visible = true;
		}

		/// <summary>
		/// Returns false whatever the base class reports, so these points are never treated as base
		/// line points.
		/// </summary>
		public override bool _isBaseLinePoint()
		{
			return false;
		}
	}

}
