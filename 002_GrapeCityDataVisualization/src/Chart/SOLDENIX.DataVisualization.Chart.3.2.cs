/*
 * Lays out two kinds of funnel point view on a cartesian bar plot, each centring its segment at
 * 73% of the y axis range and extending it equally above and below that line. The bar funnel view
 * scales every segment by the ratio of the axis span to the longest bar in the series and draws a
 * rectangle. The equal-bar view keeps each point's own data length and joins its left edge to the
 * extent of the preceding bar. Both read the x and y domains, convert values to pixels through the
 * axis scale models, store the corner points, refresh, and register with the plot's visual views;
 * otherwise they mark themselves hidden.
 */
using GrapeCity;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using static GrapeCity.DataVisualization.TypeScript.Functions;
using static System.Double;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Funnel point view whose top and neck corners coincide, so its outline is a rectangle between
    /// the two y ends.
    /// </summary>
    public class _BarFunnelPointView : _FunnelCartesianPointView, IBarFunnelPointView, IModelView
    {
        /// <summary>
        /// Exposes the clipping region computed by the base view.
        /// </summary>
        public IRegion _getClippingRegion()
        {
            return this._getClipping();
        }
        public _BarFunnelPointView(ICartesianSeriesView ownerView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder) : base(ownerView, data, index, pointStyleBuilder)
        {
        }
        /// <summary>
        /// Requires the plot view to be an IBarCartesianPlotView; the cast throws for any other
        /// plot view.
        /// </summary>
        protected override double _getBarWidth()
        {
            return ((IBarCartesianPlotView)(this._getPlotView()))._barWidth();
        }
        /// <summary>
        /// Takes the y span from the group view's scale values. For value points whose lower bound
        /// is missing or NaN, the lower bound becomes the larger of 0 and the y axis minimum.
        /// </summary>
        public override IDataDomain _getYDomainValues()
        {
            Nullable<double> lowerY, upperY;
            var data = this._data;
            var groupView = this._getCartesianGroupView();
            var yValues = groupView._getYScaleValue(this);
            lowerY = yValues.lowerY;
            upperY = yValues.upperY;
            if (data is ICartesianValuePointData && !(lowerY.HasValue && !isNaN(lowerY)))
            {
                var yAxisView = groupView._yAxisView();
                yValues.lowerY = GrapeCity.DataVisualization.TypeScript.Math.max(0, yAxisView._scaleModel._minimum);
            }
            return new _DataDomain(
                yValues.lowerY,
                yValues.upperY
            );
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            // The background shape is rebuilt on every layout, before visibility is decided, so it
            // exists even when the segment ends up hidden.
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();
            var domainValues = this._getXDomainValues();
            var yValues = this._getYDomainValues();
            // Continues only when all four domain bounds are present and not NaN; otherwise
            // control falls to the end and the view is hidden.
            if (domainValues._min.HasValue && domainValues._max.HasValue && yValues._min.HasValue && yValues._max.HasValue && !isNaN(domainValues._min) && !isNaN(domainValues._max) && !isNaN(yValues._min) && !isNaN(yValues._max))
            {
                var xMin = _Utility._toNonNullNumber(domainValues._min, 0);
                var xMax = _Utility._toNonNullNumber(domainValues._max, 0);
                var yMin = _Utility._toNonNullNumber(yValues._min, 0);
                var yMax = _Utility._toNonNullNumber(yValues._max, 0);
                // The x position is set in the middle of the x domain. Example:
                // domain 0..24 gives 12.
                _setXPos(xMin + (xMax - xMin) / 2);
                var cartGroupView = this._getCartesianGroupView();
                var xAxisView = cartGroupView._xAxisView();
                var yAxisView = cartGroupView._yAxisView();
                // Longest y span among the series' bar point views, with missing bounds counted as
                // 0; it normalizes every segment's size.
                var maxBarLength = 0.0;
                foreach (var pointView in this._getCartesianSeriesView()._getCartesianPointViews())
                {
                    if (pointView is IBarCartesianPointView)
                    {
                        var pointYValues = (pointView as IBarCartesianPointView)._getYDomainValues();
                        var pointMax = pointYValues._max ?? 0;
                        var pointMin = pointYValues._min ?? 0;
                        if (pointMax - pointMin > maxBarLength)
                        {
                            maxBarLength = pointMax - pointMin;
                        }
                    }
                }
                var yAxis = yAxisView._scaleModel._scale._valueRange();
                var yDiscVal = yAxis._max ?? 0;
                var yDiscMin = yAxis._min ?? 0;
                // Maps the longest bar onto the axis value span, falling back to 1 when there are
                // no bars or all have zero length. Example: axis 0..100 with longest bar 50 gives
                // kRatio 2.
                var kRatio = maxBarLength != 0 ? (yDiscVal - yDiscMin) / maxBarLength : 1;
                // Axis 0..100 gives a centre of 73.
                var discMin = (yDiscVal - yDiscMin) * 0.73 + yDiscMin;
                // Half-length in axis values. Continuing the example, a point spanning 10..35
                // gives 25 * 0.73 * 2 = 36.5, so the segment runs from 36.5 to 109.5.
                var barLen = (yMax - yMin) * 0.73 * kRatio;
                // A zero or negative length leaves the view hidden and unregistered.
                if (barLen > 0)
                {
                    var discXMax = discMin + barLen;
                    var discXMin = discMin - barLen;
                    // xPos1 is the pixel of the upper end and xPos2 of the lower end; x3 and x4
                    // are the pixels of the x domain minimum and maximum.
                    var xPos1 = yAxisView._scaleModel._value(discXMax).Value;
                    var xPos2 = yAxisView._scaleModel._value(discXMin).Value;
                    var x3 = xAxisView._scaleModel._value(xMin).Value;
                    var x4 = xAxisView._scaleModel._value(xMax).Value;
                    // Pixel offsets from the group view are added to every corner; the x offset
                    // receives the pixel width of the x domain.
                    var xOffset = this._getXOffset(cartGroupView, x4 - x3);
                    var yOffset = this._getYOffset(cartGroupView);
                    // With swapped axes, the y pixel becomes the horizontal coordinate and the x
                    // pixel the vertical one.
                    var point1 = this._isSwapedAxes() ? DrawingFactory.buildPoint(xPos1 + yOffset, x3 + xOffset) : DrawingFactory.buildPoint(x3 + xOffset, xPos1 + yOffset);
                    var point2 = this._isSwapedAxes() ? DrawingFactory.buildPoint(xPos1 + yOffset, x4 + xOffset) : DrawingFactory.buildPoint(x4 + xOffset, xPos1 + yOffset);
                    var point3 = this._isSwapedAxes() ? DrawingFactory.buildPoint(xPos2 + yOffset, x3 + xOffset) : DrawingFactory.buildPoint(x3 + xOffset, xPos2 + yOffset);
                    var point4 = this._isSwapedAxes() ? DrawingFactory.buildPoint(xPos2 + yOffset, x4 + xOffset) : DrawingFactory.buildPoint(x4 + xOffset, xPos2 + yOffset);
                    this._topLeft = point1;
                    this._topRight = point2;
                    this._neckLeft = point1;
                    this._neckRight = point2;
                    this._bottomLeft = point3;
                    this._bottomRight = point4;
                    // Corners must be set before _afterShapeChanged and _refresh. The view adds
                    // itself to the plot's visual views only on this path.
                    this._afterShapeChanged();
                    this._refresh();
                    cartGroupView._getCartesianPlotView()._visualViews.push(this);
                    this._visible = true;
                    return;
                }
            }
            this._visible = false;
        }
    }
    /// <summary>
    /// Funnel point view that keeps each segment's own data length without normalization and joins
    /// its left edge to the preceding bar view.
    /// </summary>
    public class _EqualBarFunnelCartesianPointView : _FunnelCartesianPointView, IModelView
    {
        public _EqualBarFunnelCartesianPointView(ICartesianSeriesView ownreView, ICartesianPointData data, int index, IPointStyleBuilder pointStyleBuilder) : base(ownreView, data, index, pointStyleBuilder)
        {
        }
        protected override double _getBarWidth()
        {
            return ((IBarCartesianPlotView)(this._getPlotView()))._barWidth();
        }
        protected override void _layoutContent(IRender render, IRenderContext context)
        {
            _backgroundGraphicsShape = _buildBackgroundGraphicsShape();
            // Ends as the view immediately before this one in the plot's list. It is null when
            // this view comes first or when that view is not a bar point view; if this view is
            // absent, the last view is used.
            var barView = null as IBarCartesianPointView;
            foreach (var pointView in this._getCartesianPlotView()._getCartesianPointViews())
            {
                if (pointView == this)
                {
                    break;
                }
                barView = pointView as IBarCartesianPointView;
            }
            var domainValues = this._getXDomainValues();
            var yValues = this._getYDomainValues();
            if (domainValues._min.HasValue && domainValues._max.HasValue && yValues._min.HasValue && yValues._max.HasValue && !isNaN(domainValues._min) && !isNaN(domainValues._max) && !isNaN(yValues._min) && !isNaN(yValues._max))
            {
                var xMin = _Utility._toNonNullNumber(domainValues._min, 0);
                var xMax = _Utility._toNonNullNumber(domainValues._max, 0);
                _setXPos(xMin + (xMax - xMin) / 2);
                var cartGroupView = this._getCartesianGroupView();
                var xAxisView = cartGroupView._xAxisView();
                var yAxisView = cartGroupView._yAxisView();
                // Axis bounds fall back to 0 when the scale model has no explicit minimum or
                // maximum.
                var rangeMax = 0.0;
                if (yAxisView._scaleModel._maximum.HasValue)
                {
                    rangeMax = yAxisView._scaleModel._maximum ?? 0;
                }
                var rangeMin = 0.0;
                if (yAxisView._scaleModel._minimum.HasValue)
                {
                    rangeMin = yAxisView._scaleModel._minimum ?? 0;
                }
                var discMax = yValues._max ?? 0;
                var discMin = yValues._min ?? 0;
                // Same 73% centre as the bar funnel view, but the half-length is 73% of this
                // point's own y span and is not scaled by the longest bar.
                var center = (rangeMax - rangeMin) * 0.73 + rangeMin;
                var height = (discMax - discMin) * 0.73;
                if (height > 0)
                {
                    var discXMax = center + height;
                    var discXMin = center - height;
                    var tempPos1 = yAxisView._scaleModel._value(discXMax).Value;
                    var tempPos2 = yAxisView._scaleModel._value(discXMin).Value;
                    // Both edges default to this point's own ends, which gives a rectangle when
                    // there is no preceding bar.
                    var yPos = tempPos1;
                    var yPos1 = tempPos2;
                    // With a preceding bar, the left edge spans that bar's length around the same
                    // centre. Example: axis 0..100 gives centre 73; this point at 20..40 gives a
                    // right edge of 58.4..87.6, and a preceding bar at 0..30 gives a left edge of
                    // 51.1..94.9.
                    if (barView != null)
                    {
                        var yValueRange = barView._getYDomainValues();
                        var barMax = yValueRange._max ?? 0;
                        var barMin = yValueRange._min ?? 0;
                        var discMax1 = center + (barMax - barMin) * 0.73;
                        var discMin1 = center - (barMax - barMin) * 0.73;
                        var tempTemp1 = yAxisView._scaleModel._value(discMax1);
                        var tempTemp2 = yAxisView._scaleModel._value(discMin1);
                        yPos = tempTemp1 ?? 0;
                        yPos1 = tempTemp2 ?? 0;
                    }
                    // x1 is the pixel of the x domain maximum and x2 of the minimum, so point1 and
                    // point3 sit on the minimum side and carry the preceding bar's extent.
                    var x1 = xAxisView._scaleModel._value(domainValues._max).Value;
                    var x2 = xAxisView._scaleModel._value(domainValues._min).Value;
                    var xOffset = this._getXOffset(cartGroupView, x1 - x2);
                    var yOffset = this._getYOffset(cartGroupView);
                    var point1 = this._isSwapedAxes() ? DrawingFactory.buildPoint(yPos + yOffset, x2 + xOffset) : DrawingFactory.buildPoint(x2 + xOffset, yPos + yOffset);
                    var point2 = this._isSwapedAxes() ? DrawingFactory.buildPoint(tempPos1 + yOffset, x1 + xOffset) : DrawingFactory.buildPoint(x1 + xOffset, tempPos1 + yOffset);
                    var point3 = this._isSwapedAxes() ? DrawingFactory.buildPoint(yPos1 + yOffset, x2 + xOffset) : DrawingFactory.buildPoint(x2 + xOffset, yPos1 + yOffset);
                    var point4 = this._isSwapedAxes() ? DrawingFactory.buildPoint(tempPos2 + yOffset, x1 + xOffset) : DrawingFactory.buildPoint(x1 + xOffset, tempPos2 + yOffset);
                    this._topLeft = point1;
                    this._topRight = point2;
                    this._neckLeft = point1;
                    this._neckRight = point2;
                    this._bottomLeft = point3;
                    this._bottomRight = point4;
                    this._afterShapeChanged();
                    this._refresh();
                    cartGroupView._getCartesianPlotView()._visualViews.push(this);
                    this._visible = true;
                    return;
                }
            }
            this._visible = false;
        }
        /// <summary>
        /// Reports that this view is not a base line point.
        /// </summary>
        public override bool _isBaseLinePoint()
        {
            return false;
        }
    }
}
